using System;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The entered character's frame on the main screen: picture, name, profile, grade stars, the
/// trial mark, and while the character recovers, the dead mark with the time left.
/// </summary>
public class EnterCharPicFrame
{
	private UITexture texEnterCharImg;
	private UILabel lbEnterCharName;
	private UILabel lbEnterCharProfile;
	private Transform transEnterChar_Grade;
	private GameObject objEnterChar_State_Dead;
	private UILabel lbEnterCharRecoveryTime;
	private GameObject objEnterChar_State_FreeTrial;

	private CharacterGrade eEnterCharGrade;
	private CharacterPurchaseType eEnterCharPurchaseType;

	public EnterCharPicFrame(Transform _Obj_Parent)
	{
		texEnterCharImg = _Obj_Parent.FindChild("Texture_Main_Enter_Character_Img").GetComponent<UITexture>();
		lbEnterCharName = _Obj_Parent.FindChild("Label_Main_Enter_Character_Name").GetComponent<UILabel>();
		lbEnterCharProfile = _Obj_Parent.FindChild("Label_Main_Enter_Character_Profile").GetComponent<UILabel>();
		transEnterChar_Grade = _Obj_Parent.FindChild("Obj_Main_Enter_Character_Grade");
		objEnterChar_State_Dead = _Obj_Parent.FindChild("Obj_Main_Enter_Character_State_Dead").gameObject;
		lbEnterCharRecoveryTime = _Obj_Parent.FindChild("Obj_Main_Enter_Character_State_Dead/Label_Main_Enter_Character_Recovery_Time").GetComponent<UILabel>();
		objEnterChar_State_FreeTrial = _Obj_Parent.FindChild("Obj_Main_Enter_Character_State_FreeTrial").gameObject;
	}

	/// <summary>
	/// One star child per grade step: the grade's value is the number of stars lit.
	/// </summary>
	public CharacterGrade Enter_Char_Grade
	{
		set
		{
			eEnterCharGrade = value;
			for (int i = 0; i < transEnterChar_Grade.childCount; i++)
			{
				transEnterChar_Grade.GetChild(i).gameObject.SetActive(i < (int)eEnterCharGrade);
			}
		}
		get { return eEnterCharGrade; }
	}

	public CharacterPurchaseType Enter_Char_Purchase_Type
	{
		set
		{
			eEnterCharPurchaseType = value;
			objEnterChar_State_FreeTrial.SetActive(eEnterCharPurchaseType == CharacterPurchaseType.TRIAL);
		}
		get { return eEnterCharPurchaseType; }
	}

	public void SetSelectedCharProfile(int characterClass)
	{
		lbEnterCharProfile.text = GameDB.character.Find(characterClass).Profile;
	}

	public void SetEnterCharImage(int skinType)
	{
		disposeRf();
		texEnterCharImg.mainTexture = GameDB.character.GetSkinTexture(skinType);
	}

	public void SetEnterCharName(CharacterClassData charData)
	{
		lbEnterCharName.text = charData.Name;
	}

	/// <summary>
	/// A recovering (DEAD) character shows the dead mark, a grey picture and the time left.
	/// </summary>
	public void RefreshUIDataPerSecond()
	{
		bool isDead = LobbyResult.GetEnterCharacterStatus() == CharacterStatus.DEAD;

		objEnterChar_State_Dead.SetActive(isDead);
		texEnterCharImg.GrayScale(isDead);

		if (isDead)
		{
			TimeSpan remain = LobbyResult.enterCharToNormalStatusTime - DateTime.Now;
			lbEnterCharRecoveryTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)remain.TotalHours, remain.Minutes, remain.Seconds);
		}
	}

	public void disposeRf()
	{
		texEnterCharImg.mainTexture = null;
	}
}
