/*
 * Builds the lobby's character selection list. The panel sorts the current characters and spawns
 * one pooled list item per character into three stacked grids: owned or free, trial, and not
 * playable. Each item is wrapped in the SelectCharacter struct. The struct caches the item's child
 * UI nodes and drives its state overlays, grade marks, sale mark and new mark through property
 * setters. A per-second refresh recomputes each owned and trial item's time until recovery.
 * Mastery buttons filter the list by weapon familiarity, and a routine that runs only in debug
 * builds buys every unowned character one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using BlackSurvival.Model;

/// <summary>
/// Value type: copies share the same scene objects, so setters that toggle UI affect the screen
/// from any copy, but the cached enums and remaining seconds are stored separately in each copy.
/// </summary>
public struct SelectCharacter
{
	/// <summary>
	/// The trailing placeholder receives the character class, and the detail click handler converts
	/// the name's last segment back into that class.
	/// </summary>
	private const string CHAR_NAME_HAVE = "Content_SelectChar_Have_{0}";
	private const string CHAR_NAME_HAVE_TRIAL = "Content_SelectChar_Have_FreeTrial_{0}";
	private const string CHAR_NAME_HAVE_NONE = "Content_SelectChar_Have_None_{0}";


	private Transform		transParent;
	private Transform		transSelectChar_Grade;

	private UITexture		texSelectCharProfile;
	private UILabel			lbSelectCharName;
	private UILabel			lbSelectCharRecoveryTimeToRecoveringState;

	private GameObject		objSelectChar_State_Select;
	private GameObject		objSelectChar_State_Dead;
	private GameObject		objSelectChar_State_Injury;
	private GameObject		objSelectChar_State_Trial;

	private CharacterStatus	eSelectCharStatus;
	private CharacterPurchaseType eSelectCharPurchaseType;
	private CharacterGrade	eSelectCharGrade;

	/// <summary>
	/// Seconds until the character's recovery time; negative once that time has passed.
	/// </summary>
	private long			toSelectCharNormalRemainSeconds;

	private bool			isEnterChar;

	private int				selectCharIndex;
	private int				selectCharClass;

	private GameObject objSaleMark;
	private UILabel lbDiscountPercent;

	private GameObject objNewMark;

	/// <summary>
	/// Child nodes are looked up by fixed paths, so a renamed or missing child makes construction
	/// throw a NullReferenceException.
	/// </summary>
	public SelectCharacter(Transform _Obj_Parent, CharacterPurchaseType purchasType, int characterClass)
	{
		transParent									= _Obj_Parent;
		selectCharClass                             = characterClass;
		selectCharIndex                             = characterClass;
		texSelectCharProfile						= _Obj_Parent.FindChild ("Spr_Select_Char").GetComponent<UITexture> ();
		lbSelectCharName							= _Obj_Parent.FindChild ("Label_Char_Name").GetComponent<UILabel> ();
		lbSelectCharRecoveryTimeToRecoveringState	= _Obj_Parent.FindChild ("Obj_YN_Select_Char_State_Dead/Label_Select_Char_State_Dead_Time_Recovery").GetComponent<UILabel> ();
		transSelectChar_Grade						= _Obj_Parent.FindChild ("Obj_Select_Char_Grade");
		objSelectChar_State_Select					= _Obj_Parent.FindChild ("Obj_YN_Select_Char_State_Select").gameObject;
		objSelectChar_State_Dead					= _Obj_Parent.FindChild ("Obj_YN_Select_Char_State_Dead").gameObject;
		objSelectChar_State_Injury					= _Obj_Parent.FindChild ("Obj_YN_Select_Char_State_Injury").gameObject;
		objSelectChar_State_Trial					= _Obj_Parent.FindChild ("Obj_YN_Select_Char_State_FreeTrial").gameObject;
		isEnterChar									= false;
		
		eSelectCharStatus							= CharacterStatus.NONE;
		eSelectCharPurchaseType						= CharacterPurchaseType.NONE;
		eSelectCharGrade							= CharacterGrade.NONE;
		toSelectCharNormalRemainSeconds				= 0;
		
		objSaleMark									= _Obj_Parent.FindChild ("SaleMark").gameObject;
		lbDiscountPercent							= _Obj_Parent.FindChild("SaleMark/Label").GetComponent<UILabel>();

		objNewMark									= _Obj_Parent.FindChild("New").gameObject;
		
		// Renaming happens before Init, and Init goes through the setters so overlays left on from
		// an earlier use of the pooled object are switched off; purchase type is reset before
		// grade, which hides the grade marks.
		SetObjectReNameByCharListIndex(purchasType, selectCharIndex);
		Init ();
	}

	public void Init()
	{
		Is_Enter_Char				= false;
		Select_Char_Status			= CharacterStatus.NONE;
		Select_Char_Purchase_Type	= CharacterPurchaseType.NONE;
		Select_Char_Grade			= CharacterGrade.NONE;
	}

	public Transform Select_Char_Trans
	{
		get { return transParent; }
	}

	public string Select_Char_Name
	{
		get { return lbSelectCharName.text; }
		set { lbSelectCharName.text = value; }
	}

	public bool Is_Enter_Char
	{
		get { return isEnterChar; }
		set
		{
			isEnterChar = value;
			if(isEnterChar)
			{
				objSelectChar_State_Select.SetActive(true);
			}
			else
			{
				objSelectChar_State_Select.SetActive(false);
			}
		}
	}

	/// <summary>
	/// NONE and NORMAL hide both overlays and DEAD shows only the dead one; any other status leaves
	/// the overlays as they were, and no case here turns the injury overlay on.
	/// </summary>
	public CharacterStatus Select_Char_Status
	{
		get { return eSelectCharStatus; }
		set
		{
			eSelectCharStatus = value;
			switch(eSelectCharStatus)
			{
			case CharacterStatus.NONE:
				objSelectChar_State_Dead.SetActive(false);
				objSelectChar_State_Injury.SetActive(false);
				break;

			case CharacterStatus.NORMAL:
				objSelectChar_State_Dead.SetActive(false);
				objSelectChar_State_Injury.SetActive(false);
				break;

			case CharacterStatus.DEAD:
				objSelectChar_State_Dead.SetActive(true);
				objSelectChar_State_Injury.SetActive(false);
				break;
			}
		}
	}

	public CharacterPurchaseType Select_Char_Purchase_Type
	{
		get { return eSelectCharPurchaseType; }
		set
		{
			eSelectCharPurchaseType = value;
			switch(eSelectCharPurchaseType)
			{
			case CharacterPurchaseType.NONE:
				objSelectChar_State_Trial.SetActive(false);
				break;

			case CharacterPurchaseType.FREE:
				objSelectChar_State_Trial.SetActive(false);
				break;

			case CharacterPurchaseType.TRIAL:
				objSelectChar_State_Trial.SetActive(true);
				break;

			case CharacterPurchaseType.PURCHASED:
				objSelectChar_State_Trial.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Reads Select_Char_Purchase_Type, so the purchase type must be set first. Trial and NONE
	/// items hide the grade container. For any other item, the first N children are shown, where N
	/// is the grade's numeric value. For example, grade 3 with five children shows children 0 to 2
	/// and hides 3 and 4.
	/// </summary>
	public CharacterGrade Select_Char_Grade
	{
		get { return eSelectCharGrade; }
		set
		{
			eSelectCharGrade = value;
			
			if(Select_Char_Purchase_Type == CharacterPurchaseType.TRIAL || Select_Char_Purchase_Type == CharacterPurchaseType.NONE)
			{
				transSelectChar_Grade.gameObject.SetActive(false);
			}
			else
			{
				transSelectChar_Grade.gameObject.SetActive(true);
				for(byte i = 0; i < transSelectChar_Grade.transform.childCount; i++)
				{
					if(i < (byte)eSelectCharGrade)
						transSelectChar_Grade.GetChild(i).gameObject.SetActive(true);
					else
						transSelectChar_Grade.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// The gray tint depends on the current status, so the status must already be set when the
	/// texture is assigned.
	/// </summary>
	public void SetImage_SelectChar(Texture2D texture)
	{
		texSelectCharProfile.mainTexture = texture;
		SetSelectCharImageColorPerSecond();
	}

	/// <summary>
	/// Only the DEAD status writes the label; for other statuses the text keeps its previous value.
	/// </summary>
	public void SetSelectCharRemianTime (long _toNormalTime)
	{
		switch(eSelectCharStatus)
		{
			case CharacterStatus.DEAD:
				lbSelectCharRecoveryTimeToRecoveringState.text = LocalizationDB.StringFormat("출전금지", MonoBehaviourInstance<Lobby_Data_Checker>.Instance.GetCharInjuryStatusTimePerSecond(_toNormalTime));
				break;
			
		}
	}


	/// <summary>
	/// Purchase types other than the three listed leave the object's name unchanged.
	/// </summary>
	private void SetObjectReNameByCharListIndex(CharacterPurchaseType purchaseType, int _charIndex)
	{
		switch (purchaseType)
		{
			case CharacterPurchaseType.PURCHASED:
				transParent.name = string.Format(CHAR_NAME_HAVE, _charIndex);
				break;
			case CharacterPurchaseType.TRIAL:
				transParent.name = string.Format(CHAR_NAME_HAVE_TRIAL, _charIndex);
				break;
			case CharacterPurchaseType.NONE:
				transParent.name = string.Format(CHAR_NAME_HAVE_NONE, _charIndex);
				break;
		}
	}


	/// <summary>
	/// Example: a recovery time 30 seconds ahead gives 30; one already passed gives a negative
	/// value; the cast drops the fractional part.
	/// </summary>
	private void CheckRecoverAtTheTimeAndReduceRemainSeconds()
	{
		toSelectCharNormalRemainSeconds = (long)(LobbyResult.GetToNormalAtTheTime(selectCharClass) - DateTime.Now).TotalSeconds;
	}

	/// <summary>
	/// Order matters: remaining seconds first, then the status derived from them, then the label,
	/// which only fills in when that new status is DEAD.
	/// </summary>
	public void RefreshUIDataPerSecond()
	{
		CheckRecoverAtTheTimeAndReduceRemainSeconds();
		Select_Char_Status = MonoBehaviourInstance<Lobby_Data_Checker>.Instance.GetCharStatusPerSecond(toSelectCharNormalRemainSeconds);
		SetSelectCharRemianTime(toSelectCharNormalRemainSeconds);
	}


	/// <summary>
	/// DEAD turns the image gray and every other status restores color; the IsGrayScale checks skip
	/// calls when the tint already matches.
	/// </summary>
	private void SetSelectCharImageColorPerSecond()
	{
		switch(eSelectCharStatus)
		{
			case CharacterStatus.DEAD:
				{
					if(!texSelectCharProfile.IsGrayScale())
					{
						texSelectCharProfile.GrayScale(true);
					}
					return;
				}
		}
		if(texSelectCharProfile.IsGrayScale())
		{
			texSelectCharProfile.GrayScale(false);
		}
	}

	public void SetNewProduct(bool isNew)
	{
		objNewMark.SetActive(isNew);
	}

	/// <summary>
	/// A null product or a discount of zero or less hides the mark; a discount of 20 shows "-20%".
	/// </summary>
	public void SetPromotion(Product saleProduct)
	{
		if (saleProduct == null)
		{
			objSaleMark.SetActive(false);
			return;
		}

		if(saleProduct.promotion.discountPercent > 0)
		{
			objSaleMark.SetActive(true);
			lbDiscountPercent.text = string.Format("-{0}%", saleProduct.promotion.discountPercent);
		}
		else
		{
			objSaleMark.SetActive(false);
		}
	}
}

/// <summary>
/// Selection panel that owns three pooled item grids, their section titles and the mastery filter
/// state.
/// </summary>
public class Lobby_Select_Character : Lobby_Panel_Parent
{
	/// <summary>
	/// Layout: each row of four items moves the next section down 200 units, and every shown
	/// section adds a further 52-unit gap.
	/// </summary>
	const float ADD_VERTICAL_GAGE_BY_HAVE_CHAR_COUNT = -200f;
	const float Grid_Gap_Y = 52f;

	const int ALL_MASTERY =		0;

	/// <summary>
	/// Set and read through the static Instance property only.
	/// </summary>
	static Lobby_Select_Character instance;

	Transform				transTitle_Select_Char_Have_None;
	Transform				transTitle_Select_Char_Have_Trial;
	Transform				transTitle_Select_Char_Have;
	UIScrollView			scrollViewSelectCharList;

	UIGrid					gridSelectCharGroup_Have;
	List<SelectCharacter>	selectCharList_Have;
	SelectCharacter			tempSelectCharStruct_Have;

	UIGrid					gridSelectCharGroup_Have_Trial;
	List<SelectCharacter>	selectCharList_Have_Trial;
	SelectCharacter			tempSelectCharStruct_Have_Trial;

	UIGrid					gridSelectCharGroup_Have_None;
	List<SelectCharacter>	selectCharList_Have_None;
	SelectCharacter			tempSelectCharStruct_Have_None;

	/// <summary>
	/// Pool from which every list item is spawned and to which ClearBeforeSelectCharList returns
	/// it.
	/// </summary>
	SpawnPool				poolSelectChar;

	/// <summary>
	/// selectMasteryNum is the last parsed button value, while shownMasteryNum is the filter the
	/// list was last built with.
	/// </summary>
	int						selectMasteryNum;

	UILabel					lbPanelMainTitle;

	List<Character>			curCharacterList;

	GameObject				tempSpawnedObj;

	int						shownMasteryNum;

	public static Lobby_Select_Character Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	/// <summary>
	/// Must run before the panel is enabled, because OnEnable rebuilds the list and needs these
	/// lists, grids and the pool.
	/// </summary>
	public void InitConnectObject()
	{
		scrollViewSelectCharList = transform.FindChild("UIPart_Select_Character_List/Scroll_Select_Character").GetComponent<UIScrollView>();
		
		selectCharList_Have			= new List<SelectCharacter>();
		selectCharList_Have_None	= new List<SelectCharacter>();
		selectCharList_Have_Trial	= new List<SelectCharacter>();
		
		poolSelectChar				= PoolManager.Pools["Select_Character"];

		gridSelectCharGroup_Have = transform.FindChild("UIPart_Select_Character_List/Scroll_Select_Character/Grid_Select_Character_Have").GetComponent<UIGrid>();
		gridSelectCharGroup_Have_Trial = transform.FindChild("UIPart_Select_Character_List/Scroll_Select_Character/Grid_Select_Character_Have_Trial").GetComponent<UIGrid>();
		gridSelectCharGroup_Have_None = transform.FindChild("UIPart_Select_Character_List/Scroll_Select_Character/Grid_Select_Character_Have_None").GetComponent<UIGrid>();

		transTitle_Select_Char_Have = transform.FindChild("UIPart_Select_Character_List/Scroll_Select_Character/Obj_Select_Character_Have_Title");
		transTitle_Select_Char_Have_Trial =	transform.FindChild("UIPart_Select_Character_List/Scroll_Select_Character/Obj_Select_Character_Have_Trial_Title");
		transTitle_Select_Char_Have_None = transform.FindChild("UIPart_Select_Character_List/Scroll_Select_Character/Obj_Select_Character_Have_None_Title");

		curCharacterList = new List<Character>();
	}

	void OnEnable()
	{
		RefeshCurrentUIDataInThisPanel();
	}

	/// <summary>
	/// Despawns every existing item, sorts the characters, spawns new items, then positions the
	/// three grids top to bottom.
	/// </summary>
	void MakeSelectCharList()
	{
		ClearBeforeSelectCharList(selectCharList_Have);
		ClearBeforeSelectCharList(selectCharList_Have_Trial);
		ClearBeforeSelectCharList(selectCharList_Have_None);

		// When no mastery filter is set, curCharacterList is LobbyResult.charList itself, so this
		// sort reorders that shared list.
		curCharacterList.Sort(CharacterCompare);

		// The first pass fills the owned grid with sale and new marks hidden, and fills the
		// not-playable grid with sale and new marks taken from the product manager; trial
		// characters are added in a second pass.
		for (int i = 0; i < curCharacterList.Count; i++)
		{
			if(Lobby_Data_Checker.Instance.IsPurchasedORFreeChar(curCharacterList[i]))
			{
				tempSelectCharStruct_Have = GetSpawnedStructSelectChar(gridSelectCharGroup_Have.transform, CharacterPurchaseType.PURCHASED, curCharacterList[i]);
				tempSelectCharStruct_Have = SetSelectCharInfo(tempSelectCharStruct_Have, curCharacterList[i], CharacterPurchaseType.PURCHASED);
				tempSelectCharStruct_Have.SetPromotion(null);

				tempSelectCharStruct_Have.SetNewProduct(false);

				selectCharList_Have.Add(tempSelectCharStruct_Have);
			}

			else if(Lobby_Data_Checker.Instance.IsNotAbleToPlayChar(curCharacterList[i]))
			{
				tempSelectCharStruct_Have_None = GetSpawnedStructSelectChar(gridSelectCharGroup_Have_None.transform, CharacterPurchaseType.NONE, curCharacterList[i]);
				tempSelectCharStruct_Have_None = SetSelectCharInfo(tempSelectCharStruct_Have_None, curCharacterList[i], CharacterPurchaseType.NONE);

				string productId = GameDB.product.FindCharacterGem(curCharacterList[i].characterClass).productId;

				if (MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion(productId))
				{
					tempSelectCharStruct_Have_None.SetPromotion(MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetSaleProduct(productId));
				}
				else
				{
					tempSelectCharStruct_Have_None.SetPromotion(null);
				}

				selectCharList_Have_None.Add(tempSelectCharStruct_Have_None);

				// Called on the copy after it was added, which still works because the new mark is
				// a shared scene object.
				tempSelectCharStruct_Have_None.SetNewProduct(MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsNewProduct(productId));
			}
		}

		for (int i = 0; i < curCharacterList.Count; i++)
		{
			if(Lobby_Data_Checker.Instance.IsTrialChar(curCharacterList[i]))
			{
				string productId = GameDB.product.FindCharacterGem(curCharacterList[i].characterClass).productId;

				tempSelectCharStruct_Have_Trial = GetSpawnedStructSelectChar(gridSelectCharGroup_Have_Trial.transform, CharacterPurchaseType.TRIAL, curCharacterList[i]);
				tempSelectCharStruct_Have_Trial = SetSelectCharInfo(tempSelectCharStruct_Have_Trial, curCharacterList[i], CharacterPurchaseType.TRIAL);

				if (MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion(productId))
				{
					tempSelectCharStruct_Have_Trial.SetPromotion(MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetSaleProduct(productId));
				}
				else
				{
					tempSelectCharStruct_Have_Trial.SetPromotion(null);
				}

				tempSelectCharStruct_Have_Trial.SetNewProduct(MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsNewProduct(productId));

				selectCharList_Have_Trial.Add(tempSelectCharStruct_Have_Trial);
			}
		}

		// Example: six owned and zero trial items. The owned grid goes to -52 and the trial title
		// is hidden. The not-playable grid then counts two rows from the six owned items and goes
		// to -200*2 - 52 - 52 = -504.
		float currentGridY = 0;
		int preGridCount = 0;

		gridSelectCharGroup_Have.Reposition();
		currentGridY = MoveNoneHaveCharGridPosition(preGridCount, selectCharList_Have.Count, currentGridY, transTitle_Select_Char_Have, gridSelectCharGroup_Have);
		if (selectCharList_Have.Count > 0)
			preGridCount = selectCharList_Have.Count;

		currentGridY = MoveNoneHaveCharGridPosition(preGridCount, selectCharList_Have_Trial.Count, currentGridY, transTitle_Select_Char_Have_Trial, gridSelectCharGroup_Have_Trial);
		if (selectCharList_Have_Trial.Count != 0)
			preGridCount = selectCharList_Have_Trial.Count;
		gridSelectCharGroup_Have_Trial.Reposition();

		MoveNoneHaveCharGridPosition(preGridCount, selectCharList_Have_None.Count, currentGridY, transTitle_Select_Char_Have_None, gridSelectCharGroup_Have_None);
	}

	/// <summary>
	/// Sort order: new products first, then products with a promotion, then higher character class
	/// first; false sorts before true, so comparing y against x puts true first.
	/// </summary>
	private int CharacterCompare(Character x, Character y)
	{
		string xProductId = GameDB.product.FindCharacterGem(x.characterClass).productId;
		string yProductId = GameDB.product.FindCharacterGem(y.characterClass).productId;

		int compareNumber = MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsNewProduct(yProductId).CompareTo(MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsNewProduct(xProductId));

		if(compareNumber == 0)
		{
			compareNumber = MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion(yProductId).CompareTo(MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion(xProductId));
		}

		if (compareNumber == 0)
		{
			compareNumber = y.characterClass.CompareTo(x.characterClass);
		}

		return compareNumber;
	}

	/// <summary>
	/// Returns each item's transform to the pool before the list is emptied; an empty list is left
	/// alone.
	/// </summary>
	void ClearBeforeSelectCharList(List<SelectCharacter> _selectCharList)
	{
		if (_selectCharList.Count > 0)
		{
			for (int i = 0; i < _selectCharList.Count; i++)
			{
				poolSelectChar.Despawn(_selectCharList[i].Select_Char_Trans);
			}
			_selectCharList.Clear();
		}
	}

	/// <summary>
	/// Rows are the previous count rounded up to multiples of four: 6 items give 6/4 = 1 plus 1 for
	/// the remainder, so 2 rows. An empty target section hides its title and returns the incoming Y
	/// unchanged, so the next section stacks as if this one were absent.
	/// </summary>
	float MoveNoneHaveCharGridPosition(int preGridCount, int targetGridCount, float preGridPositionY, Transform title, UIGrid grid)
	{
		int preLineCount = preGridCount/4;
		
		if(preGridCount%4 > 0)
			preLineCount += 1;
		
		if(targetGridCount == 0)
		{
			title.gameObject.SetActive(false);
			return preGridPositionY;
		}
		
		float targetGridPositionY = ADD_VERTICAL_GAGE_BY_HAVE_CHAR_COUNT * preLineCount + preGridPositionY - Grid_Gap_Y;
		grid.transform.localPosition = new Vector3 (-57, targetGridPositionY, 0);

		title.gameObject.SetActive (true);
		// The title sits 20 units above its grid.
		title.localPosition = new Vector3 (0, targetGridPositionY + 20, 0);

		grid.Reposition();

		return targetGridPositionY;
	}

	/// <summary>
	/// Reparents the pooled item to the grid, resets scale and rotation left from its previous use,
	/// and points its button messages at this panel so the click handlers below receive them.
	/// </summary>
	SelectCharacter GetSpawnedStructSelectChar(Transform _transUIGrid, CharacterPurchaseType puerchaseType, Character character)
	{
		tempSpawnedObj = poolSelectChar.Spawn("Pool_Select_Character").gameObject;
		tempSpawnedObj.transform.parent = _transUIGrid;
		tempSpawnedObj.transform.localScale = new Vector3(1, 1, 1);
		tempSpawnedObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
		tempSpawnedObj.GetComponent<UIButtonMessage>().target = gameObject;
		
		return new SelectCharacter(tempSpawnedObj.transform, puerchaseType, character.characterClass);
	}

	/// <summary>
	/// Is_Enter_Char is only ever set to true here, never to false, and not-playable characters are
	/// never flagged. The final per-second refresh can replace the status with one derived from the
	/// recovery time.
	/// </summary>
	SelectCharacter SetSelectCharInfo(SelectCharacter _selectCharStruct, Character selectChar, CharacterPurchaseType purchaseType)
	{
		if (Lobby_Data_Checker.Instance.IsEnterChar(selectChar) && purchaseType != CharacterPurchaseType.NONE)
			_selectCharStruct.Is_Enter_Char = true;

		_selectCharStruct.Select_Char_Name = selectChar.CharData.Name;

		// The status is set before the image, whose gray tint follows it.
		_selectCharStruct.Select_Char_Status = selectChar.characterStatus;
		_selectCharStruct.SetImage_SelectChar(null);
		_selectCharStruct.SetImage_SelectChar(GameDB.character.GetProfileSprite (selectChar.activeCharacterSkinType));

		// Purchase type is set before grade because the grade setter reads it.
		_selectCharStruct.Select_Char_Purchase_Type = purchaseType;
		_selectCharStruct.Select_Char_Grade = selectChar.characterGrade;
		_selectCharStruct.RefreshUIDataPerSecond();

		return _selectCharStruct;
	}

	/// <summary>
	/// Clears the filter and shows every character.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel()
	{
		SetListByMastery(WeaponType.NONE);
	}

	public void RefeshCurrentUIDataInThisPanel()
	{
		SetListByMastery(shownMasteryNum.GetSortingMastery());
	}

	/// <summary>
	/// Adds a SpringPanel if the scroll view has none and springs the scroll view toward a fixed
	/// position after each rebuild.
	/// </summary>
	void RefeshScrollView_Focus()
	{
		if (!scrollViewSelectCharList.GetComponent<SpringPanel>())
			scrollViewSelectCharList.gameObject.AddComponent<SpringPanel> ();

		scrollViewSelectCharList.GetComponent<SpringPanel> ().target = new Vector2 (-186f, 78f);
	}

	/// <summary>
	/// Only owned and trial items get the per-second refresh; not-playable items keep the state set
	/// when they were built.
	/// </summary>
	public void RefeshUIDataInThisPanelPerSecond()
	{
		for(int i = 0; i < selectCharList_Have.Count; i++)
		{
			SelectCharacter _struct = selectCharList_Have[i];
			_struct.RefreshUIDataPerSecond();
		}
		
		for (int i = 0; i < selectCharList_Have_Trial.Count; i++)
		{
			selectCharList_Have_Trial[i].RefreshUIDataPerSecond();
		}
	}

	/// <summary>
	/// The item's name ends in the character class, which selects that character before the status
	/// tab is opened.
	/// </summary>
	void OnClickSelectCharForDetailInfo(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

        LobbyResult.SetSelctedCharByCharClass(Convert.ToInt32(_gameObj.name.GetLastIndexString()));

		SoundManager.Instance.PlaySoundVoice_Character(LobbyResult.selectedChar.characterClass, SoundTotalSituation.SELECT);

		MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Tab_Character.Instance.gameObject);

		// When the tab is already on STATUS, its data is refreshed directly instead of through a
		// tab change.
		if(Lobby_Tab_Character.Instance.Tab_Char_Panel_Type != Lobby_Tab_Character.PanelCharacterTabType.STATUS)
		{
			Lobby_Tab_Character.Instance.Tab_Char_Panel_Type = Lobby_Tab_Character.PanelCharacterTabType.STATUS;
		}
		else
		{
			MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();
		}
	}

	void OnClickSelectCharacter(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

		// Only a name ending in "Close" is handled; other buttons only play the click sound.
		switch(StringUtil.GetLastIndexString(_gameObj.name))
		{
			case "Close":
				MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
				break;
		}
	}

	public void OnClickMastery(GameObject select)
	{
		try
		{
			// The mastery button's GameObject name must be a plain integer; int.Parse throws on
			// anything else.
			selectMasteryNum = int.Parse(select.name);
		}
		catch(Exception e)
		{
			ArchLogger.Warning(e.ToString());
		}
		

		// shownMasteryNum holds the mastery currently shown. If parsing fails, selectMasteryNum keeps
		// its old value and this returns without rebuilding.
		if(shownMasteryNum == selectMasteryNum)
			return;

		SetListByMastery(selectMasteryNum.GetSortingMastery());
	}

	/// <summary>
	/// shownMasteryNum takes the pending selection first; NONE resets both fields to ALL_MASTERY
	/// and uses the full character list.
	/// </summary>
	public void SetListByMastery(WeaponType weaponType)
	{
		shownMasteryNum = selectMasteryNum;
		if(weaponType == WeaponType.NONE)
		{
			UIToggle.Reset(1);
			shownMasteryNum = selectMasteryNum = ALL_MASTERY;

			curCharacterList = LobbyResult.charList;
		}
		else
		{
			List<Character> masteryCharList = new List<Character>();
			for(int i = 0; i < LobbyResult.charList.Count; i++)
			{
				// Keeps only characters whose ability data at their current grade lists weaponType
				// among its main familiarities.
				var mainFamiliarities = LobbyResult.charList[i].CharData.GetSelectLevelAbilityData((int)LobbyResult.charList[i].characterGrade).FindMainFamiliarities();
				if(mainFamiliarities.ContainsKey(weaponType))
				{
					masteryCharList.Add(LobbyResult.charList[i]);
				}
			}
			
			curCharacterList = masteryCharList;
		}

		MakeSelectCharList();
		RefeshScrollView_Focus();
	}

	/// <summary>
	/// Does nothing outside a debug build or when every character is already purchased or free;
	/// trial characters are included in the purchase.
	/// </summary>
	public void OnClickAdmin()
	{
		if (!Debug.isDebugBuild)
			return;
		
		List<Character> purcharseChars = LobbyResult.charList.FindAll(x => x.characterPurchaseType != CharacterPurchaseType.PURCHASED && x.characterPurchaseType != CharacterPurchaseType.FREE);
		
		if (purcharseChars == null ||
			purcharseChars.Count <= 0)
			return;
		
		StartCoroutine(AdminBuyCharacters(purcharseChars)); 
	}

	/// <summary>
	/// Buys one character at a time; the next purchase starts only after the previous callback
	/// clears isWaiting.
	/// </summary>
	private IEnumerator AdminBuyCharacters(List<Character> characters)
	{
		if (!Debug.isDebugBuild)
			yield break;
		
		ArchLogger.DebugHighlight("[어드민] : 미보유캐릭 개수 = {0}", characters.Count);
		
		foreach (var i in characters)
		{
			var isWaiting = true;
			ArchLogger.DebugHighlight("[어드민] : 구매캐릭 {0} / purchaseType = {1}", GameDB.character.GetCharacterName(i.characterClass), i.characterPurchaseType.ToString());
			
			var product = GameDB.product.FindCharacterGem(i.characterClass);
			
			MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(product, (result) =>
			{
				// Each result makes the new character active, selected and entered, so the last
				// purchase is the one left selected.
				LobbyResult.user.activeCharacterNum = result.purchaseResult.character.characterNum;
				LobbyResult.SetSelctedCharacter(result.purchaseResult.character);
				LobbyResult.SetEnterCharacterFromServer(result.purchaseResult.character);

				MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();
				isWaiting = false;
			});
			
			while(isWaiting)
			{
				yield return null;
			}
		}
		// The status tab and the main entry picture are refreshed once, after all purchases
		// finish.
		MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();
		MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
		
		PopUpControl.inst.Alert("어드민", "미보유 캐릭터들 구매 완료");
	}
}
