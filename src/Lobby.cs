/*
 * Managers and the main screen are made with AddChild, so they stay active and their Awake runs
 * inside AddComponent. Stack panels are made with AddPanel: each starts inactive and gets a
 * UIPanel depth 10 above the last, while the popup and loading panels sit at fixed depths 1000 and
 * 1100. Sub-objects go under their panel through AddSub and get no UIPanel of their own. Handlers
 * are wired by method-name strings, so renaming a handler is not caught at compile time.
 * BuildCharacterScreens and BuildGameModeLeagueScreens are partial methods, and C# drops a call to
 * one that no part implements.
 */
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The Lobby scene's root: the engine makes it when scene "Lobby" loads. It builds what the scene
/// holds (managers, the panel stack, the main screen and every panel), sets each panel's Instance,
/// connects the panels (InitConnectObject, the main screen's last) and shows the main screen.
/// </summary>
public partial class Lobby : MonoBehaviourInstance<Lobby>
{
	/// <summary>
	/// Panel depths go 10, 20, 30 in AddPanel order, so a later panel draws above an earlier one,
	/// and a 100th panel would reach the popup depth.
	/// </summary>
	private const int PANEL_DEPTH_STEP = 10;
	/// <summary>
	/// The loading cover at 1100 draws above the popups at 1000, and both draw above the stack
	/// panels.
	/// </summary>
	private const int POPUP_DEPTH = 1000;
	private const int LOADING_DEPTH = 1100;

	/// <summary>
	/// Main-screen buttons, each routed through Lobby_Main.OnClickMain by the last part of its name.
	/// </summary>
	private static readonly string[] MAIN_BUTTONS =
	{
		"Btn_Main_Chat", "Btn_Main_Dictionary", "Btn_Main_Title", "Btn_Main_Shop", "Btn_Main_Setting",
		"Btn_Main_MailBox", "Btn_Main_League", "Btn_Main_SelectCharacter", "Btn_Main_GameMode", "Obj_Main_SpeechBox",
		"Obj_Main_Enter_Character/Btn_Main_Enter_Character_Frame", "Obj_Main_User_NickName_Record/Icon_Click_Main_User_League_Record",
		"Btn_Main_Notice", "Obj_Main_Experiment",
	};

	/// <summary>
	/// The buttons that change the entered character or leave for a game: greyed while matchmaking.
	/// </summary>
	private static readonly string[] MATCH_DISABLE_BUTTONS =
	{
		"Btn_Main_SelectCharacter", "Obj_Main_Enter_Character/Btn_Main_Enter_Character_Frame", "Obj_Main_Experiment",
	};

	/// <summary>
	/// Depth of the last panel AddPanel made. It starts at 0, so the first panel gets 10.
	/// </summary>
	private int panelDepth;

	protected override void Awake()
	{
		base.Awake();

		AddChild<SoundManager>("SoundManager");
		AddChild<BackKeyControl>("BackKeyControl");
		AddChild<Lobby_Data_Checker>("Lobby_Data_Checker");
		AddChild<Lobby_UIData_Refresher>("Lobby_UIData_Refresher");
		AddChild<Lobby_Product_Manager>("Lobby_Product_Manager");
		AddChild<Lobby_InAppPurchase>("Lobby_InAppPurchase");
		// Panel_Loading is looked up straight after AddComponent, so it must exist once the
		// component's Awake, which Unity runs inside AddComponent on an active object, has
		// finished. PopUpControl's Panel_PopUp follows the same rule.
		AddChild<Lobby_Request_Manager>("Lobby_Request_Manager").transform.FindChild("Panel_Loading").GetComponent<UIPanel>().depth = LOADING_DEPTH;
		AddChild<PopUpControl>("PopUpControl").transform.FindChild("Panel_PopUp").GetComponent<UIPanel>().depth = POPUP_DEPTH;
		// The fade sprite starts hidden.
		AddChild<Lobby_Fade>("Lobby_Fade").transform.FindChild("Spr_Fade").gameObject.SetActive(false);
		AddChild<Lobby_Main_BG>("Panel_Main_BG");

		// The main screen is made with AddChild, not AddPanel, so it is active from the start and
		// takes no depth from panelDepth.
		Lobby_Main main = CreateMain();
		CreateLayerControl();

		// Settings is made before the other panels because the swap below needs its social object.
		Lobby_Setting_Main.Instance = AddPanel<Lobby_Setting_Main>("Panel_Setting_Main");
		// Destroy takes effect at the end of the frame, while socialMain points at the settings
		// panel's social object at once.
		Destroy(main.socialMain.gameObject);
		main.socialMain = Lobby_Setting_Main.Instance.social;
		Lobby_Speech.Instance = AddPanel<Lobby_Speech>("Panel_Speech");
		Lobby_Mail.Instance = AddPanel<Lobby_Mail>("Panel_Mail");
		Lobby_BearPoint.Instance = AddPanel<Lobby_BearPoint>("Panel_BearPoint");
		Lobby_Select_Character.Instance = AddPanel<Lobby_Select_Character>("Panel_Select_Character");

		Lobby_Tab_Character.Instance = AddPanel<Lobby_Tab_Character>("Panel_Tab_Character");
		// Sub-objects sit under the inactive tab panel, so Unity does not run their Awake until
		// the panel is first shown, and their Instance is set here.
		Lobby_Tab_Character_Status.Instance = AddSub<Lobby_Tab_Character_Status>(Lobby_Tab_Character.Instance, "Obj_Character_Status");
		Lobby_Tab_Character_Skin.Instance = AddSub<Lobby_Tab_Character_Skin>(Lobby_Tab_Character.Instance, "Obj_Character_Skin");
		Lobby_Tab_Character_Help.Instance = AddSub<Lobby_Tab_Character_Help>(Lobby_Tab_Character.Instance, "Obj_Character_Help");
		Lobby_Tab_Character_PicFrame.Instance = AddSub<Lobby_Tab_Character_PicFrame>(Lobby_Tab_Character.Instance, "Obj_Character_PicFrame");

		Lobby_Tab_Shop.Instance = AddPanel<Lobby_Tab_Shop>("Panel_Tab_Shop");
		Lobby_Tab_Shop_Home.Instance = AddSub<Lobby_Tab_Shop_Home>(Lobby_Tab_Shop.Instance, "Obj_Shop_Home");
		Lobby_Tab_Shop_Skin.Instance = AddSub<Lobby_Tab_Shop_Skin>(Lobby_Tab_Shop.Instance, "Obj_Shop_Skin");
		Lobby_Tab_Shop_Items.Instance = AddSub<Lobby_Tab_Shop_Items>(Lobby_Tab_Shop.Instance, "Obj_Shop_Items");
		Lobby_Tab_Shop_Potential.Instance = AddSub<Lobby_Tab_Shop_Potential>(Lobby_Tab_Shop.Instance, "Obj_Shop_Potential");
		Lobby_Tab_Shop_Currency.Instance = AddSub<Lobby_Tab_Shop_Currency>(Lobby_Tab_Shop.Instance, "Obj_Shop_Currency");

		Lobby_Tab_League.Instance = AddPanel<Lobby_Tab_League>("Panel_Tab_League");
		Lobby_Tab_League_MyInfo.Instance = AddSub<Lobby_Tab_League_MyInfo>(Lobby_Tab_League.Instance, "Obj_League_MyInfo");
		Lobby_Tab_League_Fame.Instance = AddSub<Lobby_Tab_League_Fame>(Lobby_Tab_League.Instance, "Obj_League_Fame");
		Lobby_Tab_League_Top100.Instance = AddSub<Lobby_Tab_League_Top100>(Lobby_Tab_League.Instance, "Obj_League_Top100");

		Lobby_Tab_Title.Instance = AddPanel<Lobby_Tab_Title>("Panel_Tab_Title");
		Lobby_Tab_GameMode.Instance = AddPanel<Lobby_Tab_GameMode>("Panel_Tab_GameMode");
		Lobby_WaitRoom.Instance = AddPanel<Lobby_WaitRoom>("Panel_WaitRoom");
		Lobby_Chatting.Instance = AddSub<Lobby_Chatting>(Lobby_WaitRoom.Instance, "Obj_WaitRoom_Chatting");

		Lobby_Notice.Instance = AddPanel<Lobby_Notice>("Panel_Notice");
		Lobby_Tab_Dictionary.Instance = AddPanel<Lobby_Tab_Dictionary>("Panel_Tab_Dictionary");
		Lobby_Tab_Dictionary_Item.Instance = AddSub<Lobby_Tab_Dictionary_Item>(Lobby_Tab_Dictionary.Instance, "Obj_Dictionary_Item");
		// The item detail is its own panel, added after the dictionary, so it draws above it.
		Lobby_Dictionary_Item_Detail.Instance = AddPanel<Lobby_Dictionary_Item_Detail>("Panel_Dictionary_Item_Detail");
		Lobby_Experiment_Scenario.Instance = AddPanel<Lobby_Experiment_Scenario>("Panel_Experiment_Scenario");

		// What each screen area holds inside its panels (rows, tabs, buttons wired to their handlers).
		BuildCharacterScreens();
		BuildShopMailSettingScreens();
		BuildGameModeLeagueScreens();

		// Sub-panels before the panels that switch them, and Lobby_Main last, as their comments ask.
		Lobby_Tab_Character_Status.Instance.InitConnectObject();
		Lobby_Tab_Character_Skin.Instance.InitConnectObject();
		Lobby_Tab_Character_Help.Instance.InitConnectObject();
		Lobby_Tab_Character_PicFrame.Instance.InitConnectObject();
		Lobby_Tab_Character.Instance.InitConnectObject();
		Lobby_Select_Character.Instance.InitConnectObject();
		Lobby_Tab_Shop_Home.Instance.InitConnectObject();
		Lobby_Tab_Shop_Skin.Instance.InitConnectObject();
		Lobby_Tab_Shop_Items.Instance.InitConnectObject();
		Lobby_Tab_Shop_Potential.Instance.InitConnectObject();
		Lobby_Tab_Shop_Currency.Instance.InitConnectObject();
		Lobby_Tab_Shop.Instance.InitConnectObject();
		Lobby_Tab_League_MyInfo.Instance.InitConnectObject();
		Lobby_Tab_League_Fame.Instance.InitConnectObject();
		Lobby_Tab_League_Top100.Instance.InitConnectObject();
		Lobby_Tab_League.Instance.InitConnectObject();
		Lobby_Tab_Title.Instance.InitConnectObject();
		Lobby_Tab_GameMode.Instance.InitConnectObject();
		Lobby_WaitRoom.Instance.InitConnectObject();
		Lobby_Mail.Instance.InitConnectObject();
		Lobby_Setting_Main.Instance.InitConnectObject();
		Lobby_Speech.Instance.InitConnectObject();
		Lobby_BearPoint.Instance.InitConnectObject();
		main.InitConnectObject();

		// ShowMain runs inside Awake, so SoundManager.Instance and the other manager Instances
		// must already be set by their own Awake during AddChild.
		ShowMain(main);
	}

	partial void BuildCharacterScreens();

	partial void BuildShopMailSettingScreens();

	partial void BuildGameModeLeagueScreens();

	/// <summary>
	/// A tap on the button (or the object at path under the panel) sends functionName to the panel.
	/// </summary>
	private static GameObject Wire(Component panel, string path, string functionName)
	{
		// FindChild returns null for a wrong path, and .gameObject then throws, so each path must
		// match the scene.
		return Wire(panel, panel.transform.FindChild(path).gameObject, functionName);
	}

	/// <summary>
	/// A tap on the button sends functionName to the panel.
	/// </summary>
	private static GameObject Wire(Component panel, GameObject button, string functionName)
	{
		// A new UIButtonMessage is added on every call, so wiring the same button twice sends two
		// messages per tap.
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = panel.gameObject;
		message.functionName = functionName;
		// The button is returned so callers can keep searching under it, as the shop slots do.
		return button;
	}

	private T AddChild<T>(string objName) where T : Component
	{
		// The new object is active, so the component's Awake runs inside AddComponent, before this
		// returns.
		GameObject go = new GameObject(objName);
		go.transform.parent = transform;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A panel of the stack: hidden until LayerControl shows it, each one drawn above the last.
	/// </summary>
	private T AddPanel<T>(string objName) where T : Component
	{
		GameObject go = new GameObject(objName);
		go.transform.parent = transform;
		// Deactivated before the components are added, so their Awake waits until the panel is
		// first activated.
		go.SetActive(false);
		// Depth is raised before use: the first panel gets 10 and the second 20.
		panelDepth += PANEL_DEPTH_STEP;
		go.AddComponent<UIPanel>().depth = panelDepth;
		return go.AddComponent<T>();
	}

	private T AddSub<T>(Component panel, string objName) where T : Component
	{
		// panelDepth is left unchanged, and the object is inactive in the hierarchy while its
		// parent panel is hidden.
		GameObject go = new GameObject(objName);
		go.transform.parent = panel.transform;
		return go.AddComponent<T>();
	}

	private Lobby_Main CreateMain()
	{
		Lobby_Main main = AddChild<Lobby_Main>("Panel_Main");
		AddSub<Lobby_Main_Currency>(main, "Obj_Main_Currency");
		AddSub<Lobby_WaitingMatch>(main, "Obj_Main_WaitingMatch");
		AddSub<Lobby_WaitingBonus>(main, "Obj_Main_WaitingBonus");

		foreach (string path in MAIN_BUTTONS)
		{
			GameObject button = main.transform.FindChild(path).gameObject;
			// The UIButton is added here, and every MATCH_DISABLE_BUTTONS path is also in
			// MAIN_BUTTONS, so the loop below reads back these same components.
			button.AddComponent<UIButton>();
			UIButtonMessage message = button.AddComponent<UIButtonMessage>();
			message.target = main.gameObject;
			message.functionName = "OnClickMain";
		}
		// The potential icon sends GoPotentialList through Wire instead of OnClickMain.
		Wire(main, "Potential/PotentialIcon/Icon", "GoPotentialList");

		main.matchDisableButtons = new UIButton[MATCH_DISABLE_BUTTONS.Length];
		main.matchDisableLabels = new UILabel[MATCH_DISABLE_BUTTONS.Length];
		// Button i and label i come from the same path, so the two arrays stay index-aligned:
		// index 1 is the enter-character frame. Each such button must have a child named Label.
		for (int i = 0; i < MATCH_DISABLE_BUTTONS.Length; i++)
		{
			Transform button = main.transform.FindChild(MATCH_DISABLE_BUTTONS[i]);
			main.matchDisableButtons[i] = button.GetComponent<UIButton>();
			main.matchDisableLabels[i] = button.FindChild("Label").GetComponent<UILabel>();
		}

		Transform grade = main.transform.FindChild("Obj_Main_Enter_Character/Obj_Main_Enter_Character_Grade");
		for (int i = 1; i <= (int)CharacterGrade.FIVE_STAR; i++)
		{
			grade.FindChild("Spr_Star_" + i).GetComponent<UISprite>();
		}

		// startButtonDesc and tagNewShop must already be set on Lobby_Main. They are renamed and
		// moved under the game-mode and shop buttons.
		main.startButtonDesc.name = "Label_Main_GameMode_Desc";
		main.startButtonDesc.transform.parent = main.transform.FindChild("Btn_Main_GameMode");
		main.tagNewShop.name = "Spr_Main_Shop_New";
		main.tagNewShop.transform.parent = main.transform.FindChild("Btn_Main_Shop");
		return main;
	}

	/// <summary>
	/// The stack and its backdrop: a click on the backdrop's sprite goes to OnClickPanelBackShade.
	/// </summary>
	private void CreateLayerControl()
	{
		LayerControl layer = AddChild<LayerControl>("LayerControl");
		// panelBackShade is used right after AddComponent, so LayerControl must have set it during
		// its Awake.
		GameObject shade = layer.panelBackShade;
		shade.name = "Panel_Back_Shade";
		shade.GetComponent<UIPanel>();
		// Only the Spr_Back_Shade sprite receives the tap, and the message goes to the
		// LayerControl object.
		UIButtonMessage message = shade.transform.FindChild("Spr_Back_Shade").gameObject.AddComponent<UIButtonMessage>();
		message.target = layer.gameObject;
		message.functionName = "OnClickPanelBackShade";
		// The shade starts hidden.
		shade.SetActive(false);
	}

	private void ShowMain(Lobby_Main main)
	{
		// The back-key status is set to QUIT before the music, the currency display, purchase
		// setup and the server check start.
		GlobalData.BackKeyStatusInScence = BackKeyStatus.QUIT;
		SoundManager.Instance.PlaySoundBGM(SoundBGMType.Lobby);
		Lobby_UIData_Refresher.Instance.RefreshUIDataInMainCurrency();
		Lobby_InAppPurchase.Instance.InitPurchaseItem();
		main.checkServerStatus();
	}
}
