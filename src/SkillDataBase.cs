/*
 * Abstract base for character and item skills. It fixes the skill kind and the two action-log
 * sequences at construction and leaves id, text and icon lookups to subclasses.
 */
using UnityEngine;

public abstract class SkillDataBase
{
	public enum Type
	{
		None,
		Character,
		Item
	}

	public readonly Type type;
	public readonly BlackSurvival.Model.ActionLogSequence logTrigger;
	public readonly BlackSurvival.Model.ActionLogSequence logTriggerSpecial;

	public abstract string GetSkillId();

	public abstract string GetName();

	public abstract string GetDesc();

	public abstract string GetDescCondition();

	public abstract string GetIconSprite();

	/// <summary>
	/// Leaves type as None and both log triggers at their default values.
	/// </summary>
	public SkillDataBase()
	{
	}

	public SkillDataBase(Type type, BlackSurvival.Model.ActionLogSequence logTrigger, BlackSurvival.Model.ActionLogSequence logTriggerSpecial)
	{
		this.type = type;
		this.logTrigger = logTrigger;
		this.logTriggerSpecial = logTriggerSpecial;
	}
}
