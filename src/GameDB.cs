/*
 * Holds one instance of each game table, built by Newtonsoft.Json from text assets under
 * Resources/GameDB. The static constructor runs Load once, on first use of any GameDB member.
 * Calling Load again builds new instances and replaces every property, but the specialty table
 * keeps its shared instance and only reloads its contents.
 */
using BlackSurvival.DB;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The game tables, read from the JSON files in Resources/GameDB on first use. The specialty
/// table is the shared SpecialtyDB instance.
/// </summary>
public static class GameDB
{
	public static CharacterDB character { get; private set; }
	public static ProductDB product { get; private set; }
	public static SkillDB skill { get; private set; }
	public static ItemDB item { get; private set; }
	public static MonsterDB monster { get; private set; }
	public static LeagueDB league { get; private set; }
	public static FieldTypeDB fieldType { get; private set; }
	public static WebResourceDB webResource { get; private set; }

	public static SpecialtyDB specialty
	{
		get { return SpecialtyDB.inst; }
	}

	static GameDB()
	{
		Load();
	}

	/// <summary>
	/// Reads every table again.
	/// </summary>
	public static void Load()
	{
		character = new CharacterDB(Read<CharacterDB.Model>("character"));
		product = new ProductDB(Read<ProductDB.Model>("product"));
		skill = new SkillDB(Read<SkillDB.Model>("skill"));
		item = new ItemDB(Read<ItemDB.Model>("item"));
		monster = new MonsterDB(Read<MonsterDB.Model>("monster"));
		league = new LeagueDB(Read<LeagueDB.Model>("league"));
		fieldType = new FieldTypeDB(Read<FieldTypeDB.Model>("field"));
		webResource = new WebResourceDB(Read<WebResourceDB.Model>("webResource"));
		// Reloads the shared instance instead of replacing it, so code that keeps SpecialtyDB.inst
		// sees the new data.
		SpecialtyDB.inst.Load(Read<SpecialtyDB.Model>("specialty"));
	}

	private static T Read<T>(string table) where T : new()
	{
		TextAsset asset = Resources.Load<TextAsset>("GameDB/" + table);
		if (asset == null)
		{
			// A missing asset is logged and replaced by an empty model, so the remaining tables
			// still load.
			ArchLogger.Error("[GameDB] missing table {0}", table);
			return new T();
		}
		// JSON text of null deserializes to null, which is also replaced by an empty model, so no
		// property is ever built from null.
		return JsonConvert.DeserializeObject<T>(asset.text) ?? new T();
	}
}
