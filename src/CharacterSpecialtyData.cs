/*
 * Pairs a Specialty value with its record from SpecialtyDB and with casting settings. Localized
 * name and description text are looked up by the specialty's integer value, and the icon name
 * comes from the looked-up record.
 */
using BlackSurvival.Model;
using UnityEngine;

public class CharacterSpecialtyData
{
	public readonly Specialty specialty;
	public readonly SpecialtyData specialtyData;
	public readonly string name;
	public float castingTime;
	public bool isForceCancel;

	public CharacterSpecialtyData()
	{
	}

	public CharacterSpecialtyData(Specialty specialty)
	{
		this.specialty = specialty;
		// The lookup may yield null, and GetIconSprite checks for that case.
		this.specialtyData = Singleton<SpecialtyDB>.inst.Find(specialty);
		this.castingTime = 0f;
	}

	/// <summary>
	/// Returns the same instance, so it can be chained straight after the constructor.
	/// </summary>
	public CharacterSpecialtyData setCastingTime(float castingTime, bool isForceCancel)
	{
		this.castingTime = castingTime;
		this.isForceCancel = isForceCancel;
		return this;
	}

	public string GetName()
	{
		return LocalizationDB.CharacterSkillName((int)this.specialty);
	}

	public string GetCaseByCaseName()
	{
		return LocalizationDB.CharacterCaseByCaseSkillName((int)this.specialty);
	}

	public string GetDesc()
	{
		return LocalizationControl.GetTextData(eTextPath_01.Character, eTextPath_02.Skill_Desc, ((int)this.specialty).ToString());
	}

	public string GetIconSprite()
	{
		// Covers a specialty with no database record and objects made by the parameterless
		// constructor.
		if (this.specialtyData == null)
		{
			return string.Empty;
		}
		return this.specialtyData.GetIconSprite();
	}

	public Texture2D GetIconTexture()
	{
		return null;
	}
}
