using System.Collections.Generic;
using BlackSurvival.Model;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A character class of the game table (Resources/GameDB/character): its stats for each grade,
/// specialties, skills, default skin and guide. Names and guide lines come from the text table.
/// </summary>
public class CharacterClassData
{
	/// <summary>
	/// Hints of the character guide: items to look for and where, and its strength in the
	/// early, middle and late battle.
	/// </summary>
	public class HelpData
	{
		public int item1;
		public int subItem1;
		public int field1;
		public int item2;
		public int subItem2;
		public int field2;
		public DifficultyStrengthByTime earlyPhase;
		public DifficultyStrengthByTime middlePhase;
		public DifficultyStrengthByTime latePhase;
		/// <summary>
		/// Where the two items are kept, 1 to 6 among the guide's item boxes.
		/// </summary>
		public int help_box1;
		public int help_box2;
	}

	public int characterNum;
	public int defaultSkinCode;
	public List<Specialty> specialties = new List<Specialty>();
	public List<int> skills = new List<int>();
	public List<WeaponType> randomMasteryType = new List<WeaponType>();
	public HelpData helpData = new HelpData();

	/// <summary>
	/// Stats for each grade, one star first.
	/// </summary>
	public List<CharacterStat> ability = new List<CharacterStat>();

	[JsonIgnore]
	public string Name
	{
		get { return LocalizationDB.IgnoreDynamic(string.Format("Character/Name/{0}", characterNum)); }
	}

	[JsonIgnore]
	public string Title
	{
		get { return LocalizationDB.IgnoreDynamic(string.Format("Character/Title/{0}", characterNum)); }
	}

	[JsonIgnore]
	public string Profile
	{
		get { return LocalizationDB.IgnoreDynamic(string.Format("Character/Profile/{0}", characterNum)); }
	}

	/// <summary>
	/// Two lines on how to play the character.
	/// </summary>
	[JsonIgnore]
	public string[] Guide_play
	{
		get { return GuideLines("Guide_Play"); }
	}

	/// <summary>
	/// Two lines on how to fight the character.
	/// </summary>
	[JsonIgnore]
	public string[] Guide_against
	{
		get { return GuideLines("Guide_Against"); }
	}

	[JsonIgnore]
	public Texture2D ProfileTexture
	{
		get { return GameDB.character.GetProfileSprite(defaultSkinCode); }
	}

	private string[] GuideLines(string kind)
	{
		return new[]
		{
			LocalizationDB.IgnoreDynamic(string.Format("Character/{0}/{1}/0", kind, characterNum)),
			LocalizationDB.IgnoreDynamic(string.Format("Character/{0}/{1}/1", kind, characterNum)),
		};
	}

	/// <summary>
	/// Stats at a grade (1 to 5 stars); a grade out of range gives the nearest one.
	/// </summary>
	public CharacterStat GetSelectLevelAbilityData(int grade)
	{
		return ability[Mathf.Clamp(grade - 1, 0, ability.Count - 1)];
	}

	/// <summary>
	/// Main weapon familiarities of the class, as at one star.
	/// </summary>
	public Dictionary<WeaponType, float> FindMainFamiliarities()
	{
		return GetSelectLevelAbilityData(1).FindMainFamiliarities();
	}

	/// <summary>
	/// The class's skills in the skill table, in the order of skills; unknown ids are left out.
	/// </summary>
	public List<SkillData> FindSkillData()
	{
		List<SkillData> list = new List<SkillData>();
		foreach (int id in skills)
		{
			SkillData data = GameDB.skill.Find(id);
			if (data != null)
			{
				list.Add(data);
			}
		}
		return list;
	}
}
