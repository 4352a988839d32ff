using BlackSurvival.Model;

/// <summary>
/// A skill of the skill table (Resources/GameDB/skill); its texts come from the text table by
/// id and it shows in its colour.
/// </summary>
public class SkillData : SkillDataBase
{
	public int id;
	public SkillHolder holder;
	public string color = "FFFFFF";

	public override string GetSkillId()
	{
		return id.ToString();
	}

	public override string GetName()
	{
		return LocalizationDB.IgnoreDynamic(string.Format("Skill/Name/{0}", id));
	}

	public string GetCaseByCaseName()
	{
		return LocalizationDB.IgnoreDynamic(string.Format("Skill/Tooltip_Name/{0}", id));
	}

	/// <summary>
	/// The name in the skill's colour (NGUI colour tags), e.g. "[FF8800]Name[-]".
	/// </summary>
	public string GetColorName()
	{
		return string.Format("[{0}]{1}[-]", color, GetName());
	}

	public override string GetDesc()
	{
		return LocalizationDB.IgnoreDynamic(string.Format("Skill/Desc/{0}", id));
	}

	public override string GetDescCondition()
	{
		return LocalizationDB.IgnoreDynamic(string.Format("Skill/Cooldown/{0}", id));
	}

	public override string GetIconSprite()
	{
		return string.Format("ItemSkillIcon_{0}", id);
	}
}
