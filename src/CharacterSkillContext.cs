/// <summary>
/// The rules of a character's specialty skill in battle: whether it fires against a target, whether
/// its effect plays the special-skill sound, and whom its curse works on. Subclasses change a rule
/// for one specialty.
/// </summary>
public class CharacterSkillContext
{
	protected readonly CharacterSpecialtyData characterSpecialtyData;

	public CharacterSkillContext(CharacterSpecialtyData characterSpecialtyData)
	{
		this.characterSpecialtyData = characterSpecialtyData;
	}

	/// <summary>
	/// The base rule: a skill fires only when its specialty has an entry in the specialty table.
	/// </summary>
	public virtual bool CheckEnable(BattleUserInfo attackTarget)
	{
		return characterSpecialtyData != null && characterSpecialtyData.specialtyData != null;
	}

	public virtual bool IsSpecialSound()
	{
		return true;
	}

	public virtual CurseType CheckCurseType()
	{
		return CurseType.NONE;
	}
}
