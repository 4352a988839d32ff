/*
 * Holds a character skill's static definition. Its name and description come from a linked
 * CharacterSpecialtyData, and its cooldown text and icon name are built from the numeric id.
 */
using System;
using BlackSurvival.Model;
using UnityEngine;

public class SpecialtyData : SkillDataBase
{
	public readonly int id;
	public readonly string name;
	public readonly bool isNeededEnemyUpdate;
	public readonly Specialty specialty;
	public readonly SkillActivateType activateType;
	public readonly SkillEffectType skillEffectType;
	/// <summary>
	/// Stays null until SetCharacterSpecialtyData is called, so the name and description methods
	/// depend on that call being made first.
	/// </summary>
	private CharacterSpecialtyData characterSpecialty;

	public SpecialtyData(int id, string name, Specialty specialty, SkillActivateType activateType, SkillEffectType skillEffectType, ActionLogSequence logTrigger, ActionLogSequence logTriggerSpecial) : base(Type.Character, logTrigger, logTriggerSpecial)
	{
		this.id = id;
		this.name = name;
		this.specialty = specialty;
		this.activateType = activateType;
		this.skillEffectType = skillEffectType;
	}

	public SpecialtyData()
	{
		this.name = "Stab";
	}

	public CharacterSpecialtyData GetCharacterSpecialty()
	{
		// Logs the specialty that has no linked data and returns null rather than throwing.
		if (this.characterSpecialty == null)
		{
			ArchLogger.Error("[SpecialtyData.GetCharacterSpecialty] Failed to find data: {0}", specialty);
			return null;
		}
		return this.characterSpecialty;
	}

	public void SetCharacterSpecialtyData(CharacterSpecialtyData data)
	{
		this.characterSpecialty = data;
	}

	public override string GetSkillId()
	{
		// Uses the Specialty enum's integer value, not id, so it can differ from the key used for
		// icons and cooldown text.
		return ((int)this.specialty).ToString();
	}

	public override string GetName()
	{
		return GetCharacterSpecialty().GetName();
	}

	public string GetTooltipName()
	{
		return GetCharacterSpecialty().GetCaseByCaseName();
	}

	public override string GetDesc()
	{
		return GetCharacterSpecialty().GetDesc();
	}

	public override string GetDescCondition()
	{
		return LocalizationDB.IgnoreDynamic($"Character/Skill_Cooldown/{id}");
	}

	public override string GetIconSprite()
	{
		// Pads id to three digits, so an id of 7 gives Ingame_Abil_Icon_Char_007 and an id of 123
		// stays 123.
		return $"Ingame_Abil_Icon_Char_{id:000}";
	}
}
