/*
 * Fills a help panel with data for the lobby's selected character, LobbyResult.selectedChar:
 * strength at three game phases, play and counter-play guides, recommended items with their
 * combinations, and highlighted maps and item boxes. InitConnectObject must run first, because it
 * resolves every label, sprite and box by hierarchy path and sets the fixed titles.
 * RefeshTotalUIDataInThisPanel then runs the setters in a fixed order. The recommended-text step
 * stores item ids and map codes in fields, and the map and item-box steps read those fields
 * afterward, so that step must come first. A click handler plays a button sound and closes the top
 * panel when the clicked object's name ends in Close.
 */
using UnityEngine;
using BlackSurvival.Model;
using BlackSurvival;

public class Lobby_Tab_Character_Help : MonoBehaviour {
	/// <summary>
	/// Number of map sprites taken from the map list parent, by child index 0 to 21, so that parent
	/// needs at least 22 children.
	/// </summary>
	private const byte MAX_COUNT_RECOMMEND_MAP	= 22;
	/// <summary>
	/// Number of item boxes taken by child index 0 to 5 from the item list parent.
	/// </summary>
	private const byte MAX_COUNT_RECOMMEND_MAP_ITEM_BOX = 6;

	private const char TEXT_DATA_SEPERATER		= '_';

	private const byte DIFFICULTY_EASY_TEXT_INDEX = 0;
	private const byte DIFFICULTY_NORMAL_TEXT_INDEX = 1;
	private const byte DIFFICULTY_HARD_TEXT_INDEX	= 2;

	private static Lobby_Tab_Character_Help instance;
	public static Lobby_Tab_Character_Help Instance {
		get {
			return instance; 	
		} 
		set {
			instance = value;
		}
	}

	private UILabel lbPanelCharHelpTitle;

	private UILabel lbHelpDifficultyTitle;
	private UILabel lbHelpDifficultyEasyTitle;
	private UILabel lbHelpDifficultyEasy;
	private UILabel lbHelpDifficultyNormalTitle;
	private UILabel lbHelpDifficultyNormal;
	private UILabel lbHelpDifficultyHardTitle;
	private UILabel lbHelpDifficultyHard;
	
	private UILabel lbHelpPlayTitle;
	private UILabel lbHelpPlayGuide1;
	private UILabel lbHelpPlayGuide2;
	
	private UILabel lbHelpVersusTitle;
	private UILabel lbHelpVersusGuide1;
	private UILabel lbHelpVersusGuide2;

	
	private UILabel lbHelpRecommendTitle;
	private UILabel lbHelpRecommendGetCourse;
	private UILabel lbHelpRecommendFusionWay1;
	private UILabel lbHelpRecommendFusionWay2;

	private Transform transRecommendMapParent;
	/// <summary>
	/// Holds one sprite per map, in child order. Each sprite's object name ends in the map code
	/// that SetSelectedCharRecommendMap matches against.
	/// </summary>
	private UISprite[] arrRecommendMapSrpite;

	private Transform transRecommendMapItemBoxParent;
	private GameObject[] arrRecommendMapItemBoxObj;

	/// <summary>
	/// The two "...Item1" fields hold the main recommended items, whose icons go into the item
	/// boxes. The "...Item2" fields hold the partner items that each main item is combined with.
	/// </summary>
	private int firstMaterialItem1;
	private int firstMaterialItem2;
	private int secondMaterialItem1;
	private int secondMaterialItem2;

	/// <summary>
	/// Map codes looked up from the help data's field numbers. They are compared with the suffix of
	/// each map sprite's name.
	/// </summary>
	private string firstMaterialItem1GetMapCode;
	private string secondMaterialItem1GetMapCode;


	#region method - init
	/// <summary>
	/// Every lookup chains GetComponent onto FindChild, so a path missing from the hierarchy makes
	/// FindChild return null and the chained call throws.
	/// </summary>
	public void InitConnectObject()
	{
		lbHelpDifficultyTitle = transform.FindChild("UIPart_Character_Help_Difficulty/Label_Character_Help_Difficulty_Title").GetComponent<UILabel>();
		lbHelpDifficultyEasy = transform.FindChild("UIPart_Character_Help_Difficulty/Label_Character_Help_Difficulty_Easy").GetComponent<UILabel>();
		lbHelpDifficultyNormal = transform.FindChild("UIPart_Character_Help_Difficulty/Label_Character_Help_Difficulty_Normal").GetComponent<UILabel>();
		lbHelpDifficultyHard = transform.FindChild("UIPart_Character_Help_Difficulty/Label_Character_Help_Difficulty_Hard").GetComponent<UILabel>();

		lbHelpPlayTitle = transform.FindChild("UIPart_Character_Help_Play/Label_Character_Help_Play_Title").GetComponent<UILabel>();
		lbHelpPlayGuide1 = transform.FindChild("UIPart_Character_Help_Play/Label_Character_Help_Play_Guide_1").GetComponent<UILabel>();
		lbHelpPlayGuide2 = transform.FindChild("UIPart_Character_Help_Play/Label_Character_Help_Play_Guide_2").GetComponent<UILabel>();

		lbHelpVersusTitle = transform.FindChild("UIPart_Character_Help_Versus/Label_Character_Help_Versus_Title").GetComponent<UILabel>();
		lbHelpVersusGuide1 = transform.FindChild("UIPart_Character_Help_Versus/Label_Character_Help_Versus_Guide_1").GetComponent<UILabel>();
		lbHelpVersusGuide2 = transform.FindChild("UIPart_Character_Help_Versus/Label_Character_Help_Versus_Guide_2").GetComponent<UILabel>();

		lbHelpRecommendGetCourse = transform.FindChild("UIPart_Character_Help_Recommend/Label_Character_Help_Recommend_Course").GetComponent<UILabel>();
		lbHelpRecommendFusionWay1 = transform.FindChild("UIPart_Character_Help_Recommend/Label_Character_Help_Recommend_Fusion_01").GetComponent<UILabel>();
		lbHelpRecommendFusionWay2 = transform.FindChild("UIPart_Character_Help_Recommend/Label_Character_Help_Recommend_Fusion_02").GetComponent<UILabel>();

		transRecommendMapParent = transform.FindChild("UIPart_Character_Help_Recommend/Obj_Character_Help_Recommend_Map/Obj_Character_Help_Recommend_Map_List");
		arrRecommendMapSrpite = new UISprite[MAX_COUNT_RECOMMEND_MAP];
		// Child order under the map list decides which sprite lands in which slot. GetChild throws
		// if there are fewer than MAX_COUNT_RECOMMEND_MAP children.
		for(byte i = 0; i < MAX_COUNT_RECOMMEND_MAP; i++)
			arrRecommendMapSrpite[i] = transRecommendMapParent.GetChild(i).GetComponent<UISprite>();

		transRecommendMapItemBoxParent = transform.FindChild("UIPart_Character_Help_Recommend/Obj_Character_Help_Recommend_Item_List");
		arrRecommendMapItemBoxObj = new GameObject[MAX_COUNT_RECOMMEND_MAP_ITEM_BOX];
		// Boxes are kept as GameObjects, so later steps can toggle them active and look up their
		// inner texture by name.
		for(byte i = 0; i < MAX_COUNT_RECOMMEND_MAP_ITEM_BOX; i++)
			arrRecommendMapItemBoxObj[i] = transRecommendMapItemBoxParent.GetChild(i).gameObject;

		lbHelpRecommendTitle = transform.FindChild("UIPart_Character_Help_Recommend/Label_Character_Help_Recommend_Title").GetComponent<UILabel>();
		lbHelpDifficultyEasyTitle = transform.FindChild("UIPart_Character_Help_Difficulty/Label_Character_Help_Difficulty_Easy_Title").GetComponent<UILabel>();
		lbHelpDifficultyNormalTitle = transform.FindChild("UIPart_Character_Help_Difficulty/Label_Character_Help_Difficulty_Normal_Title").GetComponent<UILabel>();
		lbHelpDifficultyHardTitle = transform.FindChild("UIPart_Character_Help_Difficulty/Label_Character_Help_Difficulty_Hard_Title").GetComponent<UILabel>();
		// These titles are localized once here and are not touched by the refresh methods.
		lbHelpRecommendTitle.text = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Recommend");
		lbHelpRecommendTitle.text = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Recommend");
		lbHelpDifficultyEasyTitle.text = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_1");
		lbHelpDifficultyNormalTitle.text =  LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_2");
		lbHelpDifficultyHardTitle.text =  LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_3");
	}
	#endregion

	#region method - setting data
	private void SetPlayDifficulty()
	{
		lbHelpDifficultyTitle.text = string.Format(LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI,eTextPath_02.Char_Guide,"Difficulty"));
	}

	/// <summary>
	/// The Easy, Normal and Hard labels receive the character's early, middle and late phase
	/// values, each cast to byte before the text lookup.
	/// </summary>
	private void SetPlayDifficultyStrengthByTime()
	{
		lbHelpDifficultyEasy.text = GetTextDifficultyStrengthByTime((byte)LobbyResult.selectedChar.CharData.helpData.earlyPhase);
		lbHelpDifficultyNormal.text = GetTextDifficultyStrengthByTime((byte)LobbyResult.selectedChar.CharData.helpData.middlePhase);
		lbHelpDifficultyHard.text = GetTextDifficultyStrengthByTime((byte)LobbyResult.selectedChar.CharData.helpData.latePhase);

	}

	/// <summary>
	/// Converts a DifficultyStrengthByTime value to its localized word. A value matching none of
	/// the five cases returns an empty string, so the label goes blank.
	/// </summary>
	public string GetTextDifficultyStrengthByTime(byte selectedCharStrengthByTime){
		string difficultyStrengthByTime = string.Empty;
		switch(selectedCharStrengthByTime)
		{
			case (byte)DifficultyStrengthByTime.VERY_WEAK:
				difficultyStrengthByTime = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_VeryWeak");
				break;
			case (byte)DifficultyStrengthByTime.WEAK:
				difficultyStrengthByTime = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_Weak");
				break;
			case (byte)DifficultyStrengthByTime.AVERAGE:
				difficultyStrengthByTime = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_Average");
				break;
			case (byte)DifficultyStrengthByTime.STRONG:
				difficultyStrengthByTime = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_Strong");
				break;
			case (byte)DifficultyStrengthByTime.VERY_STRONG:
				difficultyStrengthByTime = LocalizationDB.Dynamic("Lobby_RUI/Char_Guide/Dynamics_VeryStrong");
				break;
		}

		return difficultyStrengthByTime;
	}

	private void SetSelectedCharPlay()
	{
		// The character name is formatted into the title text and the result is passed through
		// Korean.ReplaceJosa. Guide_play needs at least two entries, since indexes 0 and 1 are
		// read.
		lbHelpPlayTitle.text = Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}의 특성", LobbyResult.selectedChar.CharData.Name));
		lbHelpPlayGuide1.text = LobbyResult.selectedChar.CharData.Guide_play[0];
		lbHelpPlayGuide2.text = LobbyResult.selectedChar.CharData.Guide_play[1];
	}

	private void SetSelectedCharVersus()
	{
		// Same pattern as the play section. Guide_against also needs at least two entries.
		lbHelpVersusTitle.text = Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(을)를 상대할 때의 전략", LobbyResult.selectedChar.CharData.Name));
		lbHelpVersusGuide1.text = LobbyResult.selectedChar.CharData.Guide_against[0];
		lbHelpVersusGuide2.text = LobbyResult.selectedChar.CharData.Guide_against[1];
	}

	/// <summary>
	/// Must run before SetSelectedCharRecommendMap and SetSelctedCharRecommendMapItemBox, which
	/// read the fields set here.
	/// </summary>
	private void SetSelectedCharRecommendText()
	{
		firstMaterialItem1 = LobbyResult.selectedChar.CharData.helpData.item1;
		firstMaterialItem2 = LobbyResult.selectedChar.CharData.helpData.subItem1;

		secondMaterialItem1 = LobbyResult.selectedChar.CharData.helpData.item2;
		secondMaterialItem2 = LobbyResult.selectedChar.CharData.helpData.subItem2;
		
		int firstItem1Field = LobbyResult.selectedChar.CharData.helpData.field1;
		int fieldForSecondItem = LobbyResult.selectedChar.CharData.helpData.field2;

		// field1 gives the map code for the first main item and field2 the one for the second.
		// Both codes are kept for map highlighting.
		firstMaterialItem1GetMapCode = GameDB.fieldType.GetMapCode(firstItem1Field);
		secondMaterialItem1GetMapCode = GameDB.fieldType.GetMapCode(fieldForSecondItem);

		// The course text gets four arguments in order: field 1's name, item 1's name, field 2's
		// name and item 2's name.
		lbHelpRecommendGetCourse.text = Korean.ReplaceJosa(string.Format(LocalizationDB.StringFormat("추천아이템1", GameDB.fieldType.GetFieldName(firstItem1Field), GameDB.item.GetItemName(firstMaterialItem1), GameDB.fieldType.GetFieldName(fieldForSecondItem) , GameDB.item.GetItemName(secondMaterialItem1))));
		// When Combine returns null for a pair, the result slot in the fusion text is filled with
		// an empty string.
		ItemData firstMaterialCombineItem = GameDB.item.Combine(firstMaterialItem1, firstMaterialItem2);
		lbHelpRecommendFusionWay1.text = Korean.ReplaceJosa(string.Format(LocalizationDB.StringFormat("추천아이템2", GameDB.item.GetItemName(firstMaterialItem1) , GameDB.item.GetItemName(firstMaterialItem2) , firstMaterialCombineItem == null? string.Empty: firstMaterialCombineItem.GetItemName())));
		ItemData secondMaterialCombineItem = GameDB.item.Combine(secondMaterialItem1, secondMaterialItem2);
		lbHelpRecommendFusionWay2.text = Korean.ReplaceJosa(string.Format(LocalizationDB.StringFormat("추천아이템2", GameDB.item.GetItemName(secondMaterialItem1) , GameDB.item.GetItemName(secondMaterialItem2) , secondMaterialCombineItem == null? string.Empty : secondMaterialCombineItem.GetItemName())));

	}

	/// <summary>
	/// Compares the last name segment of each map sprite with both stored map codes. A match clears
	/// the grayscale and shakes the sprite, and every other sprite is grayed. If field1 and field2
	/// give the same code, only one map lights up.
	/// </summary>
	private void SetSelectedCharRecommendMap()
	{
		for(byte i = 0; i < MAX_COUNT_RECOMMEND_MAP; i++)
		{
			if(StringUtil.GetLastIndexString(arrRecommendMapSrpite[i].gameObject.name).Equals(firstMaterialItem1GetMapCode) ||
			   StringUtil.GetLastIndexString(arrRecommendMapSrpite[i].gameObject.name).Equals(secondMaterialItem1GetMapCode))
			{
				arrRecommendMapSrpite[i].GrayScale(false);
				// The shake lasts 1 second with strength 10, vibrato 20, randomness 10 and
				// snapping on. Every refresh ends a running shake at its start, then starts a new
				// one on each highlighted map.
				DG.Tweening.ShortcutExtensions.DOKill(arrRecommendMapSrpite[i].transform, true);
				DG.Tweening.ShortcutExtensions.DOShakePosition(arrRecommendMapSrpite[i].transform,1f,10f,20,10f,true);
			}
			else
			{
				arrRecommendMapSrpite[i].GrayScale(true);
			}
		}
	}

	/// <summary>
	/// Shows only the two boxes named by the help data, with the first main item's icon in the
	/// help_box1 box and the second main item's icon in the help_box2 box.
	/// </summary>
	private void SetSelctedCharRecommendMapItemBox()
	{
		byte WarehouseItemNumber = (byte)LobbyResult.selectedChar.CharData.helpData.help_box1;
		byte ItemInventoryNumber = (byte)LobbyResult.selectedChar.CharData.helpData.help_box2;
		// Values 1 to 6 map to box indexes 0 to 5. For example, help_box1 = 3 selects
		// arrRecommendMapItemBoxObj[2].
		WarehouseItemNumber--;	/* 실제 서버에 맞으려면, 숫자 1을 빼줘야한다 */
		ItemInventoryNumber--;	/* 실제 서버에 맞으려면, 숫자 1을 빼줘야한다 */
		arrRecommendMapItemBoxObj[WarehouseItemNumber].transform.FindChild("Texture_Character_Help_Recommend_Item").GetComponent<UITexture>().mainTexture = GameDB.item.GetIconTexture(firstMaterialItem1);
		// If both numbers point at the same box, this second assignment overwrites the first icon
		// and only that one box is shown.
		arrRecommendMapItemBoxObj[ItemInventoryNumber].transform.FindChild("Texture_Character_Help_Recommend_Item").GetComponent<UITexture>().mainTexture = GameDB.item.GetIconTexture(secondMaterialItem1);
		for(byte i = 0; i < MAX_COUNT_RECOMMEND_MAP_ITEM_BOX; i++)
		{
			if(i == WarehouseItemNumber || i == ItemInventoryNumber) 
				arrRecommendMapItemBoxObj[i].SetActive(true);
			else
				arrRecommendMapItemBoxObj[i].SetActive(false);
		}
	}
	#endregion

	#region method - refresh
	/// <summary>
	/// Re-reads everything from LobbyResult.selectedChar, so it should be called after the
	/// selection changes. Keep the order, because the recommend text step feeds the two steps after
	/// it.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel()
	{
		SetPlayDifficulty();
		SetPlayDifficultyStrengthByTime();
		SetSelectedCharPlay();
		SetSelectedCharVersus();
		SetSelectedCharRecommendText();
		SetSelectedCharRecommendMap();
		SetSelctedCharRecommendMapItemBox();
	}
	#endregion
	#region Event_Control
	public void OnClickCharacterHelp(GameObject _gameObj){
		// The button sound plays for every click, but only an object name ending in Close triggers
		// an action.
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		switch (StringUtil.GetLastIndexString(_gameObj.name)) {
		case "Close":
			LayerControl.Instance.CloseLastPanel();
			break;
		}
	}
	#endregion
}
