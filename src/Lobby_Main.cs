/*
 * Runs the lobby's main screen. InitConnectObject looks up its child widgets by path, subscribes
 * to the matchmaking button event, tears down any live in-game socket, then fills the widgets from
 * the static LobbyResult data through RefeshTotalUIDataInThisPanel. After that, button clicks come
 * in through OnClickMain, which matches the clicked object's name to open panels, log screens and
 * play sounds. SetBtnByWaitingMatch greys out or restores the controls that matchmaking blocks.
 * Resuming the app triggers a server-maintenance check. The refresh methods dereference fields
 * that InitConnectObject fills, so it must run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Neptune.Command.Model;
using BlackSurvival.Model;
using Newtonsoft.Json.Linq;
using BlackSurvival.Model.Code;
using BlackSurvival.Model.Code.Enums;
using DG.Tweening;
using System;
using Newtonsoft.Json;
using Neptune.Http;

/// <summary>
/// Main일때만 하는 LobbyScene 하부 콘트롤러.
/// </summary>
public class Lobby_Main : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened Lobby_Main is the one other panels reach through
	/// Instance.
	/// </summary>
	private static Lobby_Main instance;
	public static Lobby_Main Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	//////////////////////////////////////////////////////////
	private UILabel lbUserNickName;
	private UISprite sprUserLeagueIcon;
	private UISprite sprUserLeagueLevel;
	private Transform transEnterCharParent;
	/// <summary>
	/// Wraps the character frame found under transEnterCharParent. It exists only after
	/// InitConnectObject, and SetEnterCharPicFrame, disposeRf and the per-second refresh all rely
	/// on it.
	/// </summary>
	private EnterCharPicFrame enterCharStruct;

	private GameObject objNewPostArrived;
	private GameObject objNewSetting;

	private Transform transSpeechBox;

	public Lobby_Setting_Device_Social socialMain;
	private UILabel Exp_bubble;
	private UILabel Exp_Label;

	private CharacterClassData charData;

	/// <summary>
	/// These three public arrays are switched together by SetBtnByWaitingMatch. An empty array is
	/// simply skipped by its loop.
	/// </summary>
	public UIButton[] matchDisableButtons;
	public UISprite[] matchDisableSprites;
	public UILabel[] matchDisableLabels;

	public UILabel startButtonDesc;

	private Transform ExpObject;

	private UIButton potentialIcon;

	public GameObject tagNewShop;

	/// <summary>
	/// ExpObject is found here so SetExpPanelPosition can work before InitConnectObject runs. That
	/// method also retries the lookup if the field is still null.
	/// </summary>
	private void Awake()
	{
		instance = this;

		ExpObject = gameObject.transform.FindChild("Obj_Main_Experiment");
	}

	public void InitConnectObject()
	{
		// Each call to InitConnectObject adds one more subscription, so the handler runs once per
		// call made.
		Lobby_WaitingMatch.Instance.OnButtonDisable += new Lobby_WaitingMatch.WaitingMatchHandler( SetBtnByWaitingMatch );

		GlobalData.isGameWin = false;

		objNewPostArrived = gameObject.transform.FindChild("Btn_Main_MailBox/Label_Main_MailBox_New").gameObject;
		objNewSetting = gameObject.transform.FindChild("Btn_Main_Setting/Label_Main_Setting_New").gameObject;

		lbUserNickName = gameObject.transform.FindChild("Obj_Main_User_NickName_Record/Label_Main_User_NickName").GetComponent<UILabel>();
		sprUserLeagueIcon = gameObject.transform.FindChild("Obj_Main_User_NickName_Record/Icon_Click_Main_User_League_Record").GetComponent<UISprite>();
		sprUserLeagueLevel = gameObject.transform.FindChild("Obj_Main_User_NickName_Record/Spr_Main_User_League_Level").GetComponent<UISprite>();
		
		transEnterCharParent = gameObject.transform.FindChild("Obj_Main_Enter_Character");
		enterCharStruct = new EnterCharPicFrame(transEnterCharParent);
		
		Exp_bubble = gameObject.transform.FindChild("Obj_Main_Experiment/Display/Bubble/Label").GetComponent<UILabel>();
		Exp_Label = gameObject.transform.FindChild("Obj_Main_Experiment/Display/ButtonLabel").GetComponent<UILabel>();
		transSpeechBox = gameObject.transform.FindChild("Obj_Main_SpeechBox");

		potentialIcon = GameUtil.Bind<UIButton>(transform, "Potential/PotentialIcon/Icon");

		// Returning to the lobby asks any in-game socket to destroy itself after a 0.1 second
		// delay.
		if(Ingame_Socket.Instance != null)
		{
			Ingame_Socket.Instance.DestroySocket(0.1f);
		}
		
		// This must come after the lookups above, because the refresh writes to every widget field
		// they assign.
		RefeshTotalUIDataInThisPanel();

		// LobbyResult.user is dereferenced here without a check, unlike SetUserNickName, so user
		// data must already be loaded when InitConnectObject runs.
		Singleton<ArchFabric>.inst.setUserInfo(LobbyResult.user.userNum.ToString(), LobbyResult.user.nickname, "");
		Singleton<HelpShiftObject>.inst.SetUserInfo(LobbyResult.user.userNum.ToString(), LobbyResult.user.nickname, "");
		// The shop's new tag shows until GoToShop stores the read flag.
		tagNewShop.SetActive(!GlobalData.IsReadNewShop());
	}

	public void SetExpPanelPosition(bool isCenter)
	{
		if (ExpObject == null)
		{
			ExpObject = gameObject.transform.FindChild("Obj_Main_Experiment");
		}
		ArchLogger.Log("{0}", isCenter);
		// Centered places the panel 70 local units above the parent's origin. Otherwise it sits
		// exactly on the origin.
		if (isCenter)
		{
			ExpObject.localPosition = new Vector3(0f, 70f, 0f);
		}
		else
		{
			ExpObject.localPosition = Vector3.zero;
		}
	}

	public void checkServerStatus()
	{
		HttpRequest request = HttpRequestFactory.Get(ApiConstants.Url("/serverCheck"), null);
		// The maintenance popup opens only when a response arrives with serverCheck true. If the
		// request fails, the error is logged. A false result with no error does nothing.
		RequestDelegate.request<InitApi.ServerCheckResult>(request, (err, res) =>
		{
			if (res != null && res.serverCheck)
			{
				ArchLogger.LogTrace("Lobby_Main", "OnApplicationPause", "serverCheck - true");
				// The two-button popup uses GlobalData.GoToCafe for the first button and
				// GlobalData.QuitApplication for the second.
				PopUpControl.inst.CustomImagePopup(ButtonCountType.TWO, LocalizationDB.Dynamic("점검안내"), LocalizationDB.Dynamic("자세한 내용은 네이버 공식카페를 참고해주세요."), LocalizationDB.Dynamic("서버 점검이 진행중입니다."), PopupImageFormat.SPRITE, "Common_Engineer", "네이버카페", "확인", GlobalData.GoToCafe, GlobalData.QuitApplication);
			}
			else
			{
				if (err != null) ArchLogger.Error(err.message);
			}
		});
	}

	/// <summary>
	/// Unity calls this with pause false when the app resumes. The server check is skipped while
	/// the social settings block events or while the wait room is visible.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (socialMain.IsBlockEventState)
		{
			return;
		}
		if (!pause)
		{
			if (Lobby_WaitRoom.Instance != null && Lobby_WaitRoom.Instance.gameObject.activeSelf) return;
			checkServerStatus();
		}
	}

	/// <summary>
	/// isDisableOn true greys and disables the buttons, greys the sprites at half alpha, and sets
	/// the labels to half alpha with a grey outline. False restores full alpha and the normal
	/// effect color.
	/// </summary>
	public void SetBtnByWaitingMatch(bool isDisableOn, bool isCancel)
	{
		ArchLogger.Debug("[SetBtnByWaitingMatch] isActiveOn = {0} / buttons_length = {1}", isDisableOn, matchDisableButtons.Length);
		for (int i = 0; i < matchDisableButtons.Length; i++)
		{
			if (isDisableOn)
			{
				// Each component is checked before use, so a button without a UISprite is only
				// enabled or disabled.
				if (matchDisableButtons[i].gameObject.GetComponent<UISprite>())
				{
					matchDisableButtons[i].gameObject.GetComponent<UISprite>().GrayScale(true);
				}
				
				if (matchDisableButtons[i].GetComponent<UIButton>())
				{
					matchDisableButtons[i].GetComponent<UIButton>().isEnabled = false;
				}
			}
			else
			{
				if (matchDisableButtons[i].gameObject.GetComponent<UISprite>())
				{
					matchDisableButtons[i].gameObject.GetComponent<UISprite>().GrayScale(false);
				}
				
				if (matchDisableButtons[i].GetComponent<UIButton>())
				{
					matchDisableButtons[i].GetComponent<UIButton>().isEnabled = true;
				}
			}
		}
		
		for (int i = 0; i < matchDisableSprites.Length; i++)
		{
			if (isDisableOn)
			{
				matchDisableSprites[i].GrayScale(true);
				matchDisableSprites[i].alpha = 0.5f;
			}
			else
			{
				matchDisableSprites[i].GrayScale(false);
				matchDisableSprites[i].alpha = 1.0f;
			}
		}
		
		for (int i = 0; i < matchDisableLabels.Length; i++)
		{
			if (isDisableOn)
			{
				matchDisableLabels[i].alpha = 0.5f;
				matchDisableLabels[i].effectColor = new Color32(179, 179, 179, 255);
			}
			else
			{
				matchDisableLabels[i].alpha = 1.0f;
				matchDisableLabels[i].effectColor = new Color32(48, 23, 6, 255);
			}
		}

		// While matching, the description shows the current play mode's name above a searching
		// line. Otherwise it shows the quick-start text.
		if (isDisableOn)
		{
			startButtonDesc.text = LocalizationDB.StringFormat("{0}\\n찾는 중", GlobalData.playMode.GetName());
		}
		else
		{
			startButtonDesc.text = LocalizationDB.Dynamic("바로시작");
		}
	}
	
	private void SetUserNickName()
	{
		if (LobbyResult.user == null) return;
		lbUserNickName.text = LobbyResult.user.nickname;
	}
	
	public void RefreshPotentialIcon()
	{
		if (LobbyResult.user == null) return;
		
		// The activated potential skill id is cast to Specialty and looked up. The result is used
		// without a null check, so the id must exist in GameDB.specialty.
		SpecialtyData potentialData = GameDB.specialty.Find((Specialty)LobbyResult.user.activatedPotentialSkillId);
		
		potentialIcon.GetComponent<UISprite>().spriteName = potentialData.GetIconSprite();
		// Setting normalSprite as well keeps the button from swapping back to its old sprite when
		// its state resets.
		potentialIcon.normalSprite = potentialData.GetIconSprite();
	}
	
	public void SetUserLeague()
	{
		// The lookup runs before the branch, even when assignment is pending. LobbyResult.user
		// must be non-null here.
		LeagueData leagueData = GameDB.league.Find(LobbyResult.user.league);
		
		// While a league is still being assigned, the icon shows League.NONE and the level mark is
		// hidden.
		if (LobbyResult.isAssigningLeague)
		{
			sprUserLeagueLevel.gameObject.SetActive(false);
			sprUserLeagueIcon.spriteName = League.NONE.GetIconName();
		}
		else
		{
			sprUserLeagueLevel.gameObject.SetActive(true);
			sprUserLeagueIcon.spriteName = LobbyResult.user.league.GetIconName();
			sprUserLeagueLevel.spriteName = leagueData.LevelMarkSprite;
		}
	}
	
	public void SetNadjaButton()
	{
		// Carnivorous-league users see the plain button label. Everyone else sees the speech
		// bubble (the label's parent) instead.
		if (LobbyResult.user.IsCarnivorousLeague())
		{
			Exp_Label.gameObject.SetActive(true);
			Exp_bubble.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			Exp_Label.gameObject.SetActive(false);
			Exp_bubble.transform.parent.gameObject.SetActive(true);
		}
	}
	
	public void SetEnterCharPicFrame(Character _enterChar)
	{
		// A null character leaves whatever the frame showed before.
		if (_enterChar == null) return;
		charData = GameDB.character.Find(_enterChar.characterClass);
		enterCharStruct.SetSelectedCharProfile(_enterChar.characterClass);
		enterCharStruct.SetEnterCharImage(_enterChar.activeCharacterSkinType);
		enterCharStruct.SetEnterCharName(charData);
		enterCharStruct.Enter_Char_Grade = _enterChar.characterGrade;
		enterCharStruct.Enter_Char_Purchase_Type = _enterChar.characterPurchaseType;
		// Refreshing right away keeps the frame current without waiting for the next per-second
		// tick.
		enterCharStruct.RefreshUIDataPerSecond();
	}
	
	public void disposeRf()
	{
		enterCharStruct.disposeRf();
	}

	/// <summary>
	/// This flag flips on every call to PlaySpeechBoxAni and picks the next tween's direction.
	/// </summary>
	private bool speechBoxSizeUp = false;

	/// <summary>
	/// Each tween's OnComplete calls this method again, so it loops without end. DOKill first drops
	/// any running tween so only one chain exists. Starting from false: scale to 1 over 1s with the
	/// flag set true, then to 1.04 over 1.5s with the flag set false, repeating every 2.5s.
	/// </summary>
	public void PlaySpeechBoxAni()
	{
		transSpeechBox.DOKill();

		if (speechBoxSizeUp)
		{
			speechBoxSizeUp = false;
			transSpeechBox.DOScale(1.04f, 1.5f).OnComplete(PlaySpeechBoxAni);
		}
		else
		{
			speechBoxSizeUp = true;
			transSpeechBox.DOScale(1f, 1f).OnComplete(PlaySpeechBoxAni);
		}
	}

	/// <summary>
	/// This pauses or resumes the looping scale tween on the speech box. While paused, OnComplete
	/// does not fire, so the loop waits instead of restarting.
	/// </summary>
	public void SetSpeechAniStatus(bool isPlay)
	{
		if(isPlay)
			transSpeechBox.DOPlay();
		else
			transSpeechBox.DOPause();
	}

	/// <summary>
	/// The badges and animation come first, then user info, the entered character frame and the
	/// experiment button. Each step reads LobbyResult as it is at call time.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel()
	{
		RefeshSettingNewIcon();
		RefeshMailBoxNewIcon();

		PlaySpeechBoxAni();
		SetSpeechAniStatus(true);
		
		SetUserNickName();
		SetUserLeague();
		RefreshPotentialIcon();
		
		SetEnterCharPicFrame(LobbyResult.enterChar);
		
		SetExpButtonLabel();

		SetNadjaButton();
	}

	private void SetExpButtonLabel() 
	{
	}

	public void RefeshSettingNewIcon()
	{
		// Any count of one or more shows the settings badge.
		if (LobbyResult.helpshiftNotiCount >= 1)
		{
			objNewSetting.SetActive(true);
		}
		else
		{
			objNewSetting.SetActive(false);
		}
	}
	
	public void RefeshMailBoxNewIcon()
	{
		if (LobbyResult.user.newPostArrived)
		{
			objNewPostArrived.SetActive(true);
		}
		else
		{
			objNewPostArrived.SetActive(false);
		}
	}
	
	/// <summary>
	/// Only the character frame has data that changes per second.
	/// </summary>
	public void RefeshUIDataInThisPanelPerSecond()
	{
		enterCharStruct.RefreshUIDataPerSecond();
	}
	
	public void QuitApplication()
	{
		Application.Quit();
	}

	public void CallbackGoToScenarioScene()
	{
		StartCoroutine(DelayCall());
	}
	
	/// <summary>
	/// Logs the screen, stops the BGM and logs one start event per scenario entry. It then waits
	/// 0.2 seconds before initialising the scenario and loading the Ingame scene asynchronously.
	/// </summary>
	IEnumerator DelayCall()
	{
        Singleton<EventLogger>.inst.LogScreen("SCENARIO_READY");
		SoundManager.Instance.StopSoundBGM();
		var scenario = LobbyResult.scenarioData.GetScenarioData();
		for (int i = 0; i < scenario.Count; i++) {
			Singleton<EventLogger>.inst.LogScenarioStart(scenario[i]);
		}

		yield return new WaitForSeconds(0.2f);
		Ingame.InitScenario();
		GlobalData.LoadSceneAsync(SceneName.Ingame);
	}

	public void GoToShop()
	{
		// The first visit stores the read flag and hides the tag, so later visits skip this block.
		if (!GlobalData.IsReadNewShop())
		{
			GlobalData.SaveNewShop(true);
			tagNewShop.SetActive(false);
		}

		Singleton<EventLogger>.inst.LogScreen("LOBBY_SHOP");
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		LayerControl.Instance.ShowPanel(Lobby_Tab_Shop.Instance.gameObject);
		Lobby_Tab_Shop.Instance.Tab_Shop_Panel_Type = Lobby_Tab_Shop.PanelShopTabType.HOME;
	}

	public void OnClickMain(GameObject _gameObj)
	{
		// The switch key comes from the clicked object's name through GetLastIndexString. A name
		// that matches no case does nothing.
		switch(_gameObj.name.GetLastIndexString())
		{
		case "Chat":
            Singleton<EventLogger>.inst.LogScreen("LOBBY_CHAT");
            SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("준비중입니다"));
			break;
		case "Dictionary":
			Singleton<EventLogger>.inst.LogScreen("LOBBY_DICTIONARY");
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			LayerControl.Instance.ShowPanel(Lobby_Tab_Dictionary.Instance.gameObject);
			Lobby_Tab_Dictionary.Instance.Tab_Dic_Panel_Type = Lobby_Tab_Dictionary.PanelDictionaryTabType.ITEM;
			Lobby_Tab_Dictionary_Item.Instance.EndInit();
			break;
		case "Title":
			Singleton<EventLogger>.inst.LogScreen("LOBBY_ACHIEVEMENT");
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

			// Titles need a signed-in Google Play Games session. Without one, the settings panel
			// opens with an alert pointing to Google account linking.
			if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
			{
				SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
				LayerControl.Instance.ShowPanel(Lobby_Tab_Title.Instance.gameObject);
				Lobby_Tab_Title.Instance.Tab_Title_Type = Lobby_Tab_Title.PanelTitleTabType.HAVE;
			}
			else
			{
				LayerControl.Instance.ShowPanel(Lobby_Setting_Main.Instance.gameObject);
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("접근 실패"), LocalizationDB.Dynamic("Google Id 연동이 필요합니다.\n([설정]-[기기연동]-[Google Id 연동])"), null);
			}
			break;
		case "Shop":
			GoToShop();
			break;
		case "Setting":
			Singleton<EventLogger>.inst.LogScreen("LOBBY_SETTING");
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			LayerControl.Instance.ShowPanel(Lobby_Setting_Main.Instance.gameObject);
			break;
		case "MailBox":
			Singleton<EventLogger>.inst.LogScreen("LOBBY_MAIL");
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			Lobby_Request_Manager.Instance.GetMailListAndShowPanel();
			break;
		case "League":
			Singleton<EventLogger>.inst.LogScreen("LOBBY_LEAGUE");
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			Lobby_Request_Manager.Instance.ShowRankingPanel();
			break;
		case "SelectCharacter":
			Singleton<EventLogger>.inst.LogScreen("LOBBY_CHARACTER");
			// The click sound and character list wait until the product fetch calls back, so
			// nothing responds until it finishes.
			Lobby_Product_Manager.inst.GetAllProduct(res =>
			{
				SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
				Lobby_Request_Manager.Instance.GetSelectCharListAndShowPanel(0);
			});
			break;
		case "GameMode":
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			// A match still waiting reopens the wait room instead of the mode tabs. The callback
			// restores the waiting visuals once the panel is shown.
			if (Lobby_WaitingMatch.Instance.IsWaiting())
			{
				LayerControl.Instance.CloseAllPanel();
				LayerControl.Instance.ShowPanel(Lobby_WaitRoom.Instance.gameObject, () => 
				{
					Lobby_Main_BG.Instance.ShowReady_VersusOrScenario(true);
					Lobby_WaitingBonus.Instance.UpdatePosition(true);
					Lobby_WaitingMatch.Instance.OnDisableObjects(true);
				});
			}
			else
			{
				// Play mode is reset before the tabs open. Users not above IRON league land on the
				// tutorial tab, others on PVP.
				GlobalData.playMode = PlayMode.NONE;
				LayerControl.Instance.ShowPanel(Lobby_Tab_GameMode.Instance.gameObject);
				//진화되지 않으면 팀전탭 오픈하지 않음.
				if (!LobbyResult.user.IsGreaterThanLegaue((int)League.IRON))
				{
					Lobby_Tab_GameMode.Instance.Tab_GameMode_Type = Lobby_Tab_GameMode.PanelGameModeTabType.TUTORIAL;
				}
				else
				{
					Lobby_Tab_GameMode.Instance.Tab_GameMode_Type = Lobby_Tab_GameMode.PanelGameModeTabType.PVP;
				}
			}
			break;
		case "SpeechBox":
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			LayerControl.Instance.ShowPanel(Lobby_Speech.Instance.gameObject);
			break;
		case "Frame":
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			Lobby_Request_Manager.Instance.GetEnterCharAndShowPanel();
			break;
		case "Record":
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			//최근기록 정보 얻어옴.
			if (LobbyResult.charList != null)
			{
				Debug.Log("[CharList : Count ] = " + LobbyResult.charList.Count);
				Lobby_Request_Manager.Instance.GetRecentRecordAndShowPanel();
			}
			else
			{
				Lobby_Request_Manager.Instance.GetCharListAndGetRecentRecordAndShowPanel();
			}
			break;
		case "Notice":
			Singleton<EventLogger>.inst.LogScreen("LOBBY_PROMOTION");
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

			if (Lobby_Notice.Instance.gameObject.GetComponent<FadeControl>())
			{
				Lobby_Notice.Instance.gameObject.GetComponent<FadeControl>().isSoundOn = true;
			}
			
			// The notice panel opens only when at least one PROMOTION-type notice exists, with
			// selection reset to the first one. Otherwise only the click sound plays.
			if (LobbyResult.promotionNoticeList != null)
			{
				if (LobbyResult.promotionNoticeList.Count > 0)
				{
					Lobby_Notice.Instance.promotions = LobbyResult.promotionNoticeList.FindAll(x => x.type == NoticeType.PROMOTION);

					if (Lobby_Notice.Instance.promotions != null && Lobby_Notice.Instance.promotions.Count > 0)
					{
						Lobby_Notice.Instance.Selected_Notice_Index = 0;
						LayerControl.Instance.ShowPanel(Lobby_Notice.Instance.gameObject);
					}
				}
			}
			break;
        case "Experiment":
            SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
            Lobby_Experiment_Scenario.Instance.OnOpen();
            break;
		}
	}

	public void GoPotentialList()
	{
		Singleton<EventLogger>.inst.LogScreen("LOBBY_SHOP");
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		Lobby_Tab_Shop.Instance.Tab_Shop_Panel_Type = Lobby_Tab_Shop.PanelShopTabType.POTENTIAL;
		LayerControl.Instance.ShowPanel(Lobby_Tab_Shop.Instance.gameObject);
	}

	public void GoCurrenctList(PurchaseMethod purchaseMethod)
	{
		Singleton<EventLogger>.inst.LogScreen("LOBBY_SHOP");
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

		// If the shop is already open, this switches to the currency tab in place and scrolls to
		// the purchase method. Otherwise the shop opens on the currency tab without that focus.
		if (Lobby_Tab_Shop.Instance.isActiveAndEnabled)
		{
			Lobby_Tab_Shop.Instance.LoadTabByName("CURRENCY");
			Lobby_Tab_Shop_Currency.Instance.SetScrollFocus(purchaseMethod);
		}
		else
		{
            Lobby_Tab_Shop.Instance.Tab_Shop_Panel_Type = Lobby_Tab_Shop.PanelShopTabType.CURRENCY;
            LayerControl.Instance.ShowPanel(Lobby_Tab_Shop.Instance.gameObject);
        }
    }
	
	public void AdminKillCharacter()
	{
		// This only works in debug builds, and only when the entered character is not already
		// DEAD.
		if (!Debug.isDebugBuild)
			return;

		if (LobbyResult.GetEnterCharacterStatus() != BlackSurvival.Model.CharacterStatus.DEAD)
		{
			Lobby_Request_Manager.Instance.AdminKillCharacter(LobbyResult.user.userNum);
		}
	}

}
