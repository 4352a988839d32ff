/*
 * Part of Lobby's build: once Awake has made the shop, mail and settings panels and set their
 * Instance, this fills in their rows, slots and button wiring by fixed child paths. Most buttons
 * go through Wire, which adds a UIButtonMessage that sends a method name to the panel. The voice
 * and info-close buttons get an EventDelegate that calls the handler directly. Every path is used
 * as soon as FindChild returns it, so a renamed child ends the build with a
 * NullReferenceException, before Awake reaches the InitConnectObject calls.
 */
using UnityEngine;

/// <summary>
/// What the shop, mailbox and settings panels hold that their scripts don't find by name: list rows,
/// pack slots, and the buttons, each wired to its panel's click handler by the last part of its name.
/// </summary>
public partial class Lobby
{
	/// <summary>
	/// Rows Mail_0 to Mail_4 under Scroll_Mail/WrapContent, added to mailList in that order.
	/// </summary>
	private const int MAIL_ROW_COUNT = 5;
	/// <summary>
	/// With 4 slots per row, the skin scroll holds 3 × 4 = 12 ShopSkin slots, named Row_r/Skin_i.
	/// </summary>
	private const int SHOP_SKIN_ROW_COUNT = 3;
	private const int SHOP_SKIN_ROW_SIZE = 4;
	/// <summary>
	/// Character_0 and Character_1 are appended to the character pack's list.
	/// </summary>
	private const int CHARACTER_PACK_SLOT_COUNT = 2;

	/// <summary>
	/// Each name becomes the path Obj_Shop_Tabs/Btn_Shop_&lt;name&gt;, for example Btn_Shop_SKIN.
	/// </summary>
	private static readonly string[] SHOP_TABS = { "HOME", "SKIN", "ITEM", "POTENTIAL", "CURRENCY" };

	/// <summary>
	/// Booster slots under Scroll_Shop_Booster, all sent to OnClickShopBooster. BuildShop compares
	/// Obj_Shop_Booster_Revival literally, so renaming it changes which slot keeps its Lock.
	/// </summary>
	private static readonly string[] SHOP_ITEMS =
	{
		"Obj_Shop_Booster_Gold_1", "Obj_Shop_Booster_Gold_2", "Obj_Shop_Booster_Gold_3", "Obj_Shop_Booster_Gold_4",
		"Obj_Shop_Booster_Diary_1", "Obj_Shop_Booster_Diary_2", "Obj_Shop_Booster_Diary_3", "Obj_Shop_Booster_Diary_4",
		"Obj_Shop_Booster_Revival", "Obj_Shop_Item_Etc_2",
	};

	/// <summary>
	/// Currency slots under Scroll_Shop_Currency, all sent to OnClickPurchaseCurrency, and none of
	/// them keeps a Lock.
	/// </summary>
	private static readonly string[] SHOP_CURRENCIES =
	{
		"Obj_Buy_Currency_Gold_1", "Obj_Buy_Currency_Gold_2", "Obj_Buy_Currency_Gold_3", "Obj_Buy_Currency_Gold_4",
		"Obj_Purchase_InApp_Currency_Gem_1", "Obj_Purchase_InApp_Currency_Gem_2", "Obj_Purchase_InApp_Currency_Gem_3",
		"Obj_Purchase_InApp_Currency_Gem_4", "Obj_Purchase_InApp_Currency_Gem_5", "Obj_Purchase_InApp_Currency_Gem_6",
	};

	/// <summary>
	/// The last path resolves only because BuildSetting first renames userInit to
	/// Btn_Setting_UserInfo and moves it under Obj_Setting_Main_Options_Bottom.
	/// </summary>
	private static readonly string[] SETTING_BUTTONS =
	{
		"Btn_Setting_Close",
		"Obj_Setting_Main_Options_Left/Obj_Setting_BGM/Btn_YN_Setting_Status_BgmOn",
		"Obj_Setting_Main_Options_Left/Obj_Setting_BGM/Btn_YN_Setting_Status_BgmOff",
		"Obj_Setting_Main_Options_Left/Obj_Setting_FX/Btn_YN_Setting_Status_FXOn",
		"Obj_Setting_Main_Options_Left/Obj_Setting_FX/Btn_YN_Setting_Status_FXOff",
		"Obj_Setting_Main_Options_Left/Obj_Setting_Search/Btn_YN_Setting_Status_SearchOn",
		"Obj_Setting_Main_Options_Left/Obj_Setting_Search/Btn_YN_Setting_Status_SearchOff",
		"Obj_Setting_Main_Options_Left/Obj_Setting_Push/Btn_YN_PushOn",
		"Obj_Setting_Main_Options_Left/Obj_Setting_Push/Btn_YN_PushOff",
		"Obj_Setting_Main_Options_Right/Obj_Setting_Language/Btn_YN_Language",
		"Obj_Setting_Main_Options_Right/Obj_Setting_Voice/Btn_YN_Voice",
		"Obj_Setting_Main_Options_Right/Obj_Setting_Device/Btn_YN_Device",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_GameInfo/Btn_YN_GameInfo",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_GameInfo/Obj_YN_Detail_GameInfo/Btn_Detail_Credits",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_GameInfo/Obj_YN_Detail_GameInfo/Btn_Detail_AccessTerms",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_GameInfo/Obj_YN_Detail_GameInfo/Btn_Detail_Grade",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Forum/Btn_YN_Forum",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Forum/Obj_YN_Detail_Forum/Btn_Detail_NaverCafe",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Forum/Obj_YN_Detail_Forum/Btn_Detail_Inven",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Problem/Btn_YN_Problem",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Problem/Obj_YN_Detail_Problem/Btn_Detail_FAQ",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Problem/Obj_YN_Detail_Problem/Btn_Detail_Game",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Problem/Obj_YN_Detail_Problem/Btn_Detail_Report",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Problem/Obj_YN_Detail_Problem/Btn_Detail_Suggest",
		"Obj_Setting_Main_Options_Bottom/Btn_Setting_UserInfo",
	};

	/// <summary>
	/// The settings' detail popups: each opens from its button and closes from its back collider.
	/// </summary>
	private static readonly string[] SETTING_DETAILS =
	{
		"Obj_Setting_Main_Options_Right/Obj_Setting_Language/Obj_YN_Detail_Language",
		"Obj_Setting_Main_Options_Right/Obj_Setting_Voice/Obj_YN_Detail_Voice",
		"Obj_Setting_Main_Options_Right/Obj_Setting_Device/Obj_YN_Detail_Device",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_GameInfo/Obj_YN_Detail_GameInfo",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Forum/Obj_YN_Detail_Forum",
		"Obj_Setting_Main_Options_Bottom/Obj_Setting_Info_Problem/Obj_YN_Detail_Problem",
	};

	/// <summary>
	/// Each name becomes a Btn_Language_&lt;name&gt; child of the Language detail, wired to
	/// OnClickSettingMain.
	/// </summary>
	private static readonly string[] LANGUAGES =
	{
		"English", "Japanese", "Korean", "Thai", "Spanish", "Vietnamese", "Russian", "Indonesian",
		"ChineseSimplified", "ChineseTraditional", "French", "Italian", "Portuguese", "German",
	};

	/// <summary>
	/// Each voice name becomes the button's optionText, and its tap calls OnClickVoice directly
	/// rather than going through OnClickSettingMain.
	/// </summary>
	private static readonly string[] VOICES = { "English", "Korean", "Japanese" };

	/// <summary>
	/// Builds the three areas, then adds the two info panels through AddPanel, so they take stack
	/// depths above every panel added before this call.
	/// </summary>
	partial void BuildShopMailSettingScreens()
	{
		BuildShop();
		BuildMail();
		BuildSetting();
		// Each info panel's close button: the settings beneath are hidden while it is up, so the
		// button calls their "Close" case itself.
		Component[] infos = { AddPanel<Lobby_Setting_Info_AccessTerms>("Panel_Setting_Info_AccessTerms"), AddPanel<Lobby_Setting_Info_Credits>("Panel_Setting_Info_Credits") };
		foreach (Component info in infos)
		{
			// The button name comes from the panel name: Panel_Setting_Info_Credits loses its
			// first five characters and becomes Btn_Setting_Info_Credits_Close.
			GameObject close = info.transform.FindChild("Btn" + info.name.Substring("Panel".Length) + "_Close").gameObject;
			// EventDelegate.Set replaces whatever onClick held, and close is declared inside the
			// loop, so each lambda passes its own button.
			EventDelegate.Set(close.GetComponent<UIButton>().onClick, () => Lobby_Setting_Main.Instance.OnClickSettingMain(close));
		}
	}

	private void BuildShop()
	{
		Lobby_Tab_Shop shop = Lobby_Tab_Shop.Instance;
		// The close button and the five tab toggles all send OnClickShop to the shop panel.
		Wire(shop, "Btn_Shop_Close", "OnClickShop");
		foreach (string tab in SHOP_TABS)
		{
			// The toggle takes the tap first, so that the tab control's choice is what stays.
			Wire(shop, shop.transform.FindChild("Obj_Shop_Tabs/Btn_Shop_" + tab).GetComponent<UIToggle>().gameObject, "OnClickShop");
		}

		// The product pictures start on the Common atlas, as ShopItem expects. Only the revive slot,
		// which herbivore leagues may not buy, has a Lock.
		UIAtlas common = Resources.Load("Atlas/Common", typeof(UIAtlas)) as UIAtlas;
		foreach (string item in SHOP_ITEMS)
		{
			// Wire returns the slot object, so the slot's product sprite is searched under it
			// next.
			Transform slot = Wire(Lobby_Tab_Shop_Items.Instance, "Scroll_Shop_Booster/" + item, "OnClickShopBooster").transform;
			slot.FindChild("Spr_Shop_Item_Product").GetComponent<UISprite>().atlas = common;
			if (item != "Obj_Shop_Booster_Revival") slot.MarkMissing("Lock");
		}

		foreach (string currency in SHOP_CURRENCIES)
		{
			Transform slot = Wire(Lobby_Tab_Shop_Currency.Instance, "Scroll_Shop_Currency/" + currency, "OnClickPurchaseCurrency").transform;
			slot.FindChild("Spr_Shop_Item_Product").GetComponent<UISprite>().atlas = common;
			slot.MarkMissing("Lock");
		}

		Lobby_Tab_Shop_Skin skinTab = Lobby_Tab_Shop_Skin.Instance;
		// The Collider child of Label_Shop_NoneHave_Skin must carry a UIToggle, and its tap sends
		// OnClickNoneHaveSkinToggle to the skin tab.
		Wire(skinTab, skinTab.transform.FindChild("Label_Shop_NoneHave_Skin/Collider").GetComponent<UIToggle>().gameObject, "OnClickNoneHaveSkinToggle");
		Transform wrap = skinTab.transform.FindChild("Scroll_Shop_Skin/WrapContent");
		for (int row = 0; row < SHOP_SKIN_ROW_COUNT; row++)
		{
			ShopSkinTable table = wrap.FindChild("Row_" + row).GetComponent<ShopSkinTable>();
			// A new array replaces the table's skins and is filled by index, so skin[i] is child
			// Skin_i; row 2, slot 3 is Row_2/Skin_3.
			table.skin = new ShopSkin[SHOP_SKIN_ROW_SIZE];
			for (int i = 0; i < SHOP_SKIN_ROW_SIZE; i++)
			{
				table.skin[i] = table.transform.FindChild("Skin_" + i).GetComponent<ShopSkin>();
				// No target is set on these messages, unlike the ones Wire adds.
				table.skin[i].gameObject.AddComponent<UIButtonMessage>().functionName = "OnClickShopSkinForDetailInfo";
			}
		}

		// characterpackTitle on the shop home must already be set here, because the CharacterPack
		// child is found under it.
		Lobby_CharacterPack characterPack = Lobby_Tab_Shop_Home.Instance.characterpackTitle.transform.FindChild("CharacterPack").GetComponent<Lobby_CharacterPack>();
		for (int i = 0; i < CHARACTER_PACK_SLOT_COUNT; i++)
		{
			// Add appends, so the two slots follow any entries the list already held.
			characterPack.characters.Add(characterPack.transform.FindChild("Character_" + i).GetComponent<CharacterPackItem>());
		}
	}

	private void BuildMail()
	{
		Lobby_Mail mail = Lobby_Mail.Instance;
		// Mail's close button sends OnClickClose instead of a shared click handler.
		Wire(mail, "Btn_Mail_Close", "OnClickClose");
		Transform wrap = mail.transform.FindChild("Scroll_Mail/WrapContent");
		for (int i = 0; i < MAIL_ROW_COUNT; i++)
		{
			GameObject row = wrap.FindChild("Mail_" + i).gameObject;
			// Each row gets a new Lobby_Mail_Item, and mailList keeps the rows in the order Mail_0
			// to Mail_4.
			row.AddComponent<Lobby_Mail_Item>();
			mail.mailList.Add(row);
		}
	}

	private void BuildSetting()
	{
		Lobby_Setting_Main setting = Lobby_Setting_Main.Instance;
		// The reset button, the problem popup's back collider and the Device detail's social toggle
		// are the objects of their fields.
		setting.userInit.name = "Btn_Setting_UserInfo";
		// The rename and move come before the button loop, so that loop finds the reset button at
		// Obj_Setting_Main_Options_Bottom/Btn_Setting_UserInfo.
		setting.userInit.transform.parent = setting.transform.FindChild("Obj_Setting_Main_Options_Bottom");
		setting.btnPropertyFAQ.name = "Btn_BackCollider";
		// The problem popup's Btn_BackCollider exists only after this move, so the back-collider
		// loop below depends on it. The indexes into SETTING_DETAILS are fixed: 0 is Language, 1
		// Voice, 2 Device, 4 Forum and 5 Problem.
		setting.btnPropertyFAQ.transform.parent = setting.transform.FindChild(SETTING_DETAILS[5]);
		// This social object is the same one Lobby.Awake already gave to the main screen as
		// socialMain.
		setting.social.transform.parent = setting.transform.FindChild(SETTING_DETAILS[2]);
		setting.transform.FindChild(SETTING_DETAILS[4] + "/Btn_Detail_Inven/Label_Detail_Inven");

		foreach (string path in SETTING_BUTTONS)
		{
			Wire(setting, path, "OnClickSettingMain");
		}

		// Each back collider carries a property; the problem popup's becomes "FAQ" (InitConnectObject).
		foreach (string path in SETTING_DETAILS)
		{
			Wire(setting, path + "/Btn_BackCollider", "OnClickSettingMain").GetComponent<ButtonProperty>().property = string.Empty;
			// Each detail is hidden only after its collider is wired, so the settings panel opens
			// with every detail closed.
			setting.transform.FindChild(path).gameObject.SetActive(false);
		}

		foreach (string language in LANGUAGES)
		{
			Wire(setting, SETTING_DETAILS[0] + "/Btn_Language_" + language, "OnClickSettingMain");
		}

		foreach (string voice in VOICES)
		{
			// Found under the Voice detail, SETTING_DETAILS[1], and each button must carry a
			// ButtonProperty.
			Transform button = setting.transform.FindChild(SETTING_DETAILS[1] + "/Btn_Voice_" + voice);
			ButtonProperty property = button.GetComponent<ButtonProperty>();
			property.optionText = voice;
			// property is declared inside the loop, so each lambda passes its own button's
			// property, which holds its voice.
			EventDelegate.Set(button.GetComponent<UIButton>().onClick, () => setting.OnClickVoice(property));
		}
	}
}
