using System.Collections.Generic;
using BlackSurvival.Model;

/// <summary>
/// The specialty table (Resources/GameDB/specialty), one shared instance (GameDB.specialty).
/// Each specialty is linked to its CharacterSpecialtyData, which carries its texts.
/// </summary>
public class SpecialtyDB : Singleton<SpecialtyDB>
{
	public class Row
	{
		public int id;
		public Specialty specialty;
		public SkillActivateType activateType;
		public SkillEffectType skillEffectType;
		public ActionLogSequence logTrigger;
		public ActionLogSequence logTriggerSpecial;
	}

	public class Model
	{
		public List<Row> specialty = new List<Row>();
	}

	private readonly List<SpecialtyData> specialtyData = new List<SpecialtyData>();
	private bool loaded;

	/// <summary>
	/// Replaces the table. The links are made once every entry is in, because
	/// CharacterSpecialtyData looks its entry up in this instance.
	/// </summary>
	public void Load(Model model)
	{
		loaded = true;
		specialtyData.Clear();
		foreach (Row row in model.specialty)
		{
			specialtyData.Add(new SpecialtyData(row.id, row.specialty.ToString(), row.specialty, row.activateType, row.skillEffectType, row.logTrigger, row.logTriggerSpecial));
		}
		foreach (SpecialtyData data in specialtyData)
		{
			data.SetCharacterSpecialtyData(new CharacterSpecialtyData(data.specialty));
		}
	}

	/// <summary>
	/// Null when the table has no such specialty. A lookup made before the game tables are read
	/// reads them first.
	/// </summary>
	public SpecialtyData Find(Specialty specialty)
	{
		if (!loaded)
		{
			GameDB.Load();
		}
		return specialtyData.Find(x => x.specialty == specialty);
	}

	public string GetName(Specialty specialty)
	{
		SpecialtyData data = Find(specialty);
		return data != null ? data.GetName() : string.Empty;
	}

	public string GetDesc(Specialty specialty)
	{
		SpecialtyData data = Find(specialty);
		return data != null ? data.GetDesc() : string.Empty;
	}
}
