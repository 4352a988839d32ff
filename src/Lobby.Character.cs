using UnityEngine;

/// <summary>
/// What the character and speech panels hold that their scripts don't make: the list card, the
/// tabs, the skin slots, the guide's maps, the panels no one else creates, and the buttons, each
/// wired to its panel's click handler. The lobby also starts the status timer here: it refreshes the
/// recovery times of the main screen and the character panels every second while the lobby is open.
/// </summary>
public partial class Lobby
{
	private const int SKIN_SLOT_COUNT = 10;
	private const int HELP_MAP_COUNT = 22;
	private const int HELP_ITEM_BOX_COUNT = 6;
	private const int MASTERY_BUTTON_COUNT = 8;
	private const int MASTERY_TOGGLE_GROUP = 1;
	private const int CHARACTER_TAB_TOGGLE_GROUP = 2;

	private static readonly string[] CHARACTER_TABS = { "STATUS", "STORY", "HELP", "SKIN" };

	private static readonly string[] STATUS_BUTTONS =
	{
		"Btn_YN_Character_Status_Enter",
		"Obj_YN_Character_Status_Buy/Btn_Character_Status_BuyGem",
		"Obj_YN_Character_Status_Buy/Btn_Character_Status_BuyGold",
		"Obj_YN_Character_Status_Revival/Btn_Character_Status_RevivalFree",
		"Obj_YN_Character_Status_Revival/Btn_Character_Status_RevivalPay",
		"Obj_YN_Character_Status_Promotion/Btn_Character_Status_PromotionGold",
		"Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_Info_01/Btn_Character_Status_ToolTip1",
		"Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_Info_02/Btn_Character_Status_ToolTip2",
	};

	partial void BuildCharacterScreens()
	{
		BuildSelectCharacter();
		BuildTabCharacter();
		BuildSpeech();

		Lobby_Ani_Recover.Instance = AddPanel<Lobby_Ani_Recover>("Panel_Ani_Recover");
		AddChild<Lobby_Char_Status_Timer>("Lobby_Char_Status_Timer").StartCharStatusTimer();
	}

	private void BuildSelectCharacter()
	{
		Lobby_Select_Character panel = Lobby_Select_Character.Instance;

		// The list's card prefab: the panel points its message at itself when it spawns a card.
		GameObject card = Resources.Load<GameObject>("Pool_Select_Character");
		UIButtonMessage cardMessage;
		if (!card.TryGetComponent(out cardMessage))
			card.AddComponent<UIButtonMessage>().functionName = "OnClickSelectCharForDetailInfo";
		for (int i = 1; i <= (int)BlackSurvival.Model.CharacterGrade.FIVE_STAR; i++)
			card.transform.FindChild("Obj_Select_Char_Grade/Spr_Star_" + i);

		// Mastery filter buttons are named by their number, 0 for all.
		for (int i = 0; i < MASTERY_BUTTON_COUNT; i++)
			Wire(panel, "UIPart_Select_Character_Mastery/" + i, "OnClickMastery").AddComponent<UIToggle>().group = MASTERY_TOGGLE_GROUP;

		Wire(panel, "Btn_Select_Character_Close", "OnClickSelectCharacter");
	}

	private void BuildTabCharacter()
	{
		Lobby_Tab_Character panel = Lobby_Tab_Character.Instance;
		foreach (string tab in CHARACTER_TABS)
			Wire(panel, "Obj_Character_Tab/Btn_Character_Tab_" + tab, "OnClickCharacter").AddComponent<UIToggle>().group = CHARACTER_TAB_TOGGLE_GROUP;
		Wire(panel, "Btn_Character_Close", "OnClickCharacter");

		Lobby_Tab_Character_Story.Instance = AddSub<Lobby_Tab_Character_Story>(panel, "Obj_Character_Story");
		Lobby_Tab_Character_Story.Instance.InitConnectObject();

		Lobby_Tab_Character_Status status = Lobby_Tab_Character_Status.Instance;
		foreach (string path in STATUS_BUTTONS)
			Wire(status, path, "OnClickCharacterStatus");
		Wire(status, "Select_Grade_Button", "OnClickChangeGradeInfo");
		// The paid-revive button's own atlas; the tab swaps it for another one while reviving is free.
		status.transform.FindChild("Obj_YN_Character_Status_Revival/Btn_Character_Status_RevivalPay").GetComponent<UISprite>().atlas = Resources.Load("Atlas/LobbyUI_1st", typeof(UIAtlas)) as UIAtlas;
		Wire(status, "Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_ToolTip/Btn_Character_Status_ToolTip_Close", "OnClickCloseAbilityTooltip");
		status.transform.FindChild("Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_ToolTip").gameObject.SetActive(false);

		GameObject promotion = new GameObject("Obj_PopUp_Select_Promotion");
		promotion.SetActive(false);
		promotion.transform.parent = status.transform;
		Lobby_PopUp_Select_Promotion.Instance = promotion.AddComponent<Lobby_PopUp_Select_Promotion>();
		Wire(Lobby_PopUp_Select_Promotion.Instance, "Btn_Promotion_Yes", "OnClickSelectPromotion");
		Wire(Lobby_PopUp_Select_Promotion.Instance, "Btn_Promotion_Close", "OnClickSelectPromotion");

		Lobby_Tab_Character_Skin skin = Lobby_Tab_Character_Skin.Instance;
		for (int i = 1; i <= SKIN_SLOT_COUNT; i++)
		{
			string slot = "Scroll_Character_Skin/Grid_Character_Skin/Obj_Character_Skin_" + i;
			Wire(skin, slot + "/Texture_Character_Skin_Img", "OnClickChagnePicFrameImg");
			Wire(skin, slot + "/Obj_Character_Skin_State/Btn_Character_Skin_Buy", "OnClickCharacterSKin");
			Wire(skin, slot + "/Obj_Character_Skin_State/Btn_Character_Skin_Have", "OnClickCharacterSKin");
			Wire(skin, slot + "/Obj_Character_Skin_State/Btn_Character_Skin_Selected", "OnClickCharacterSKin");
			// The sale mark shows only where the slot's skin is on sale.
			skin.transform.FindChild(slot + "/SaleMark").gameObject.SetActive(false);
		}

		Lobby_Tab_Character_PicFrame picFrame = Lobby_Tab_Character_PicFrame.Instance;
		for (int i = 1; i <= (int)BlackSurvival.Model.CharacterGrade.FIVE_STAR; i++)
			picFrame.transform.FindChild("Obj_YN_Character_PicFrame_Grade/Spr_Star_" + i);
		Wire(picFrame, "Spr_YN_Click_Character_PicFrame_Arrow_Left", "OnClickCharacterPicFrame");
		Wire(picFrame, "Spr_YN_Click_Character_PicFrame_Arrow_Right", "OnClickCharacterPicFrame");
		Wire(picFrame, "Btn_Character_PicFrame_Voice", "OnclickRandomCharacterVoice");
		Wire(picFrame, "Icon_Click_Character_PicFrame_SkinInfo_Button", "OnClickOpenCharacterSkinInfo").AddComponent<BoxCollider>();
		Wire(picFrame, "Obj_YN_Character_PicFrame_SkinInfo_ToolTip/Btn_Character_PicFrame_SkinInfo_Close", "OnClickCloseCharacterSkinInfo");
		picFrame.transform.FindChild("Obj_YN_Character_PicFrame_SkinInfo_ToolTip").gameObject.SetActive(false);

		// The guide reads its maps and item boxes by index; a map's name ends in its map code.
		Transform help = Lobby_Tab_Character_Help.Instance.transform;
		for (int i = 1; i <= HELP_MAP_COUNT; i++)
			help.FindChild(string.Format("UIPart_Character_Help_Recommend/Obj_Character_Help_Recommend_Map/Obj_Character_Help_Recommend_Map_List/Spr_Character_Help_Recommend_Map_{0:00}", i)).GetComponent<UISprite>();
		for (int i = 1; i <= HELP_ITEM_BOX_COUNT; i++)
			help.FindChild("UIPart_Character_Help_Recommend/Obj_Character_Help_Recommend_Item_List/Obj_Character_Help_Recommend_Item_" + i);
	}

	private void BuildSpeech()
	{
		Lobby_Speech panel = Lobby_Speech.Instance;
		panel.transform.FindChild("UIPart_Will_Speech/Input_Will_Speech").GetComponent<UIInput>();
		panel.transform.FindChild("UIpart_Battle_Speech/Input_Battle_Speech").GetComponent<UIInput>();
		Wire(panel, "UIPart_Will_Speech/Btn_Speech_ModifyWill", "OnClickSpeech");
		Wire(panel, "UIpart_Battle_Speech/Btn_Speech_ModifyBattle", "OnClickSpeech");
		Wire(panel, "Btn_Speech_Close", "OnClickSpeech");
	}
}
