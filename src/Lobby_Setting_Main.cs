/*
 * Runs a lobby settings panel: it finds its toggle buttons, labels and detail sub-panels by child
 * path, shows the current user and localization state on them, and sends every button click
 * through one name-based dispatcher. InitConnectObject must run before the panel is enabled,
 * because OnEnable at once refreshes every cached widget. Music, effect, language and voice
 * changes go through Lobby_Request_Manager first and touch the UI only in its completion
 * callbacks. The search option is saved locally and applied at once. Language and voice changes
 * end by fading out, unloading localized asset bundles and loading the title scene, and push
 * changes add an Android push handler component when first needed.
 */
using Helpshift;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lobby_Setting_Main : Lobby_Panel_Parent
{
	/// <summary>
	/// Backing field for Instance; nothing in this class assigns it, so whoever owns the panel must
	/// set Instance.
	/// </summary>
	private static Lobby_Setting_Main instance;

	/// <summary>
	/// The three option groups; every later lookup in InitConnectObject is relative to them, so a
	/// renamed group child makes the chained lookups below it throw.
	/// </summary>
	private Transform transSettingOptionLeft;

	private Transform transSettingOptionRight;

	private Transform transSettingOptionBottom;

	/// <summary>
	/// Each feature has an On/Off pair of which exactly one is active; the visible one shows the
	/// current state, and its name tells OnClickSettingMain which way to toggle.
	/// </summary>
	private GameObject objBgmBtnOn;

	private GameObject objBgmBtnOff;

	private GameObject objFxBtnOn;

	private GameObject objFxBtnOff;

	private GameObject objSearchBtnOn;

	private GameObject objSearchBtnOff;

	private GameObject objPushOn;

	private GameObject objPushOff;

	/// <summary>
	/// Captions for the current text language and voice language, written by RefreshUI_Language and
	/// RefreshUI_Voice.
	/// </summary>
	private UILabel lbLanguageBtn;

	private UILabel lbVoiceBtn;

	/// <summary>
	/// Detail sub-panels opened by OnClickSettingMain; they are closed through
	/// OnClickDetailOptionBackCollider, which fades out the clicked collider's parent.
	/// </summary>
	private GameObject objDetailOptionVoice;

	private GameObject objDetailOptionLanguage;

	private GameObject objDetailOptionDevice;

	private GameObject objDetailOptionPush;

	private UILabel japaneseLabel;

	private GameObject objDetailOptionGameInfo;

	private GameObject objDetailOptionForum;

	private GameObject objDetailOptionProblem;

	/// <summary>
	/// Badge on the problem entry, shown while LobbyResult.helpshiftNotiCount is at least 1.
	/// </summary>
	private GameObject objNewIconFAQ;

	/// <summary>
	/// Checked before a back click closes a detail panel, so the click is ignored while it reports
	/// IsBlockEventState.
	/// </summary>
	public Lobby_Setting_Device_Social social;

	/// <summary>
	/// Made visible only in debug builds by InitConnectObject.
	/// </summary>
	public GameObject userInit;

	/// <summary>
	/// These four are reassigned from the hierarchy in InitConnectObject, overriding any value set
	/// beforehand.
	/// </summary>
	public GameObject btnInven;

	public UILabel lbInven;

	public UILabel lbForum;

	public GameObject btnForum;

	/// <summary>
	/// Its property is set to "FAQ" in InitConnectObject, the marker
	/// OnClickDetailOptionBackCollider looks for before refreshing the Helpshift badge.
	/// </summary>
	public ButtonProperty btnPropertyFAQ;

	/// <summary>
	/// Set by OnClickPushOn and read later by its nested callbacks and by WaitRegisterPush, so it
	/// must be assigned before they run.
	/// </summary>
	private IPushHandler pushHandler;

	public static Lobby_Setting_Main Instance
	{
		get
		{
			return Lobby_Setting_Main.instance;
		}
		set
		{
			Lobby_Setting_Main.instance = value;
		}
	}

	/// <summary>
	/// Resolves every cached widget by hierarchy path; the refresh methods use these fields without
	/// null checks, so this must run before OnEnable. Objects under the option groups need those
	/// transforms found first, and lbInven takes the Inven button's first child instead of a named
	/// path.
	/// </summary>
	public void InitConnectObject()
	{
		this.btnPropertyFAQ.property = "FAQ";
		this.transSettingOptionLeft = base.gameObject.transform.FindChild("Obj_Setting_Main_Options_Left");
		this.transSettingOptionRight = base.gameObject.transform.FindChild("Obj_Setting_Main_Options_Right");
		this.transSettingOptionBottom = base.gameObject.transform.FindChild("Obj_Setting_Main_Options_Bottom");
		this.objBgmBtnOn = this.transSettingOptionLeft.FindChild("Obj_Setting_BGM/Btn_YN_Setting_Status_BgmOn").gameObject;
		this.objBgmBtnOff = this.transSettingOptionLeft.FindChild("Obj_Setting_BGM/Btn_YN_Setting_Status_BgmOff").gameObject;
		this.objFxBtnOn = this.transSettingOptionLeft.FindChild("Obj_Setting_FX/Btn_YN_Setting_Status_FXOn").gameObject;
		this.objFxBtnOff = this.transSettingOptionLeft.FindChild("Obj_Setting_FX/Btn_YN_Setting_Status_FXOff").gameObject;
		this.objSearchBtnOn = this.transSettingOptionLeft.FindChild("Obj_Setting_Search/Btn_YN_Setting_Status_SearchOn").gameObject;
		this.objSearchBtnOff = this.transSettingOptionLeft.FindChild("Obj_Setting_Search/Btn_YN_Setting_Status_SearchOff").gameObject;
		this.lbLanguageBtn = this.transSettingOptionRight.FindChild("Obj_Setting_Language/Btn_YN_Language/Label_Language").GetComponent<UILabel>();
		this.lbVoiceBtn = this.transSettingOptionRight.FindChild("Obj_Setting_Voice/Btn_YN_Voice/Label_Voice").GetComponent<UILabel>();
		this.objDetailOptionVoice = this.transSettingOptionRight.FindChild("Obj_Setting_Voice/Obj_YN_Detail_Voice").gameObject;
		this.objDetailOptionLanguage = this.transSettingOptionRight.FindChild("Obj_Setting_Language/Obj_YN_Detail_Language").gameObject;
		this.objDetailOptionDevice = this.transSettingOptionRight.FindChild("Obj_Setting_Device/Obj_YN_Detail_Device").gameObject;
		this.objDetailOptionGameInfo = this.transSettingOptionBottom.FindChild("Obj_Setting_Info_GameInfo/Obj_YN_Detail_GameInfo").gameObject;
		this.objDetailOptionForum = this.transSettingOptionBottom.FindChild("Obj_Setting_Info_Forum/Obj_YN_Detail_Forum").gameObject;
		this.objDetailOptionProblem = this.transSettingOptionBottom.FindChild("Obj_Setting_Info_Problem/Obj_YN_Detail_Problem").gameObject;
		this.objNewIconFAQ = this.transSettingOptionBottom.FindChild("Obj_Setting_Info_Problem/Icon_New").gameObject;
		this.btnForum = this.objDetailOptionForum.transform.FindChild("Btn_Detail_NaverCafe").gameObject;
		this.btnInven = this.objDetailOptionForum.transform.FindChild("Btn_Detail_Inven").gameObject;
		this.lbInven = this.btnInven.transform.GetChild(0).GetComponent<UILabel>();
		this.lbForum = this.btnForum.transform.FindChild("Label_Detail_NaverCafe").GetComponent<UILabel>();
		this.objPushOn = this.transSettingOptionLeft.FindChild("Obj_Setting_Push/Btn_YN_PushOn").gameObject;
		this.objPushOff = this.transSettingOptionLeft.FindChild("Obj_Setting_Push/Btn_YN_PushOff").gameObject;
		// Debug.isDebugBuild is true in development builds and in the editor, so the user reset
		// button is visible only there.
		if (Debug.isDebugBuild)
		{
			ArchLogger.Debug("[게임초기화] 버튼 활성화");
			this.userInit.gameObject.SetActive(true);
		}
		else
		{
			ArchLogger.Debug("[게임초기화] 버튼 비활성화");
			this.userInit.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Redraws every indicator each time the panel becomes active, so state changed while it was
	/// hidden shows when it reopens.
	/// </summary>
	private void OnEnable()
	{
		this.RefeshTotalUIDataInThisPanel();
	}

	/// <summary>
	/// Once this panel closes, the lobby's social panel redraws its data if one exists;
	/// Lobby_Main.Instance itself is assumed present.
	/// </summary>
	private void OnDisable()
	{
		if (Lobby_Main.Instance.socialMain != null)
		{
			Lobby_Main.Instance.socialMain.RefeshTotalUIDataInThisPanel();
		}
	}

	/// <summary>
	/// Each refresh reads its own source (LobbyResult, LocalizationDB or GlobalData) and sets its
	/// own widgets, so none depends on another having run.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel()
	{
		this.RefeshUI_LocalizeLayout();
		this.RefeshUI_NewIcon_Helpshift();
		this.RefeshUI_BGM();
		this.RefeshUI_FX();
		this.RefreshUI_Language();
		this.RefreshUI_Voice();
		this.RefreshUI_Search();
		this.RefreshUI_Push();
	}

	/// <summary>
	/// The forum and other-link captions are re-fetched through LocalizationDB.Dynamic on every
	/// refresh, so they follow the current language.
	/// </summary>
	private void RefeshUI_LocalizeLayout()
	{
		this.lbForum.text = LocalizationDB.Dynamic("\ub124\uc774\ubc84\uce74\ud398");
		this.lbInven.text = LocalizationDB.Dynamic("\uadf8\uc678");
	}

	/// <summary>
	/// Any count of one or more shows the badge; zero or below hides it.
	/// </summary>
	private void RefeshUI_NewIcon_Helpshift()
	{
		if (LobbyResult.helpshiftNotiCount >= 1)
		{
			this.objNewIconFAQ.SetActive(true);
		}
		else
		{
			this.objNewIconFAQ.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the On button when LobbyResult.user.bgm is true and the Off button otherwise; FX,
	/// search and push follow the same pattern.
	/// </summary>
	public void RefeshUI_BGM()
	{
		if (LobbyResult.user.bgm)
		{
			this.objBgmBtnOn.SetActive(true);
			this.objBgmBtnOff.SetActive(false);
		}
		else
		{
			this.objBgmBtnOn.SetActive(false);
			this.objBgmBtnOff.SetActive(true);
		}
	}

	public void RefeshUI_FX()
	{
		if (LobbyResult.user.soundEffect)
		{
			this.objFxBtnOn.SetActive(true);
			this.objFxBtnOff.SetActive(false);
		}
		else
		{
			this.objFxBtnOn.SetActive(false);
			this.objFxBtnOff.SetActive(true);
		}
	}

	/// <summary>
	/// Korean, English and Japanese use fixed entries from the Lobby_LUI/Setting text table; any
	/// other language builds a dynamic key from the enum name, e.g. SupportLanguage.Thai gives
	/// "Lang_Thai".
	/// </summary>
	public void RefreshUI_Language()
	{
		string text;
		switch (LocalizationDB.language)
		{
		case SupportLanguage.Korean:
			text = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Setting, "Language_KOR");
			break;
		case SupportLanguage.English:
			text = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Setting, "Language_ENG");
			break;
		case SupportLanguage.Japanese:
			text = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Setting, "Language_JPN");
			break;
		default:
			text = LocalizationDB.Dynamic(string.Format("Lang_{0}", LocalizationDB.language));
			break;
		}
		this.lbLanguageBtn.text = text;
	}

	/// <summary>
	/// OnClickVoice offers only English, Korean and Japanese, and each has its own case here.
	/// </summary>
	public void RefreshUI_Voice()
	{
		string text;
		switch (LocalizationDB.voiceLanguage)
		{
		case SupportLanguage.Korean:
			text = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Setting, "Language_KOR");
			break;
		case SupportLanguage.English:
			text = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Setting, "Language_ENG");
			break;
		case SupportLanguage.Japanese:
			text = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Setting, "Language_JPN");
			break;
		default:
			text = LocalizationDB.Dynamic(string.Format("Lang_{0}", LocalizationDB.language));
			break;
		}
		this.lbVoiceBtn.text = text;
	}

	/// <summary>
	/// Unlike the other toggles, the search option is read from GlobalData's saved setting, not
	/// from the user record.
	/// </summary>
	public void RefreshUI_Search()
	{
		if (GlobalData.GetSearchOption())
		{
			this.objSearchBtnOn.SetActive(true);
			this.objSearchBtnOff.SetActive(false);
		}
		else
		{
			this.objSearchBtnOn.SetActive(false);
			this.objSearchBtnOff.SetActive(true);
		}
	}

	/// <summary>
	/// Runs after the BGM request calls back: alerts, refreshes the shared settings UI through
	/// Lobby_UIData_Refresher, then starts lobby music only if none is playing, so an enable never
	/// restarts a running track, or stops music when disabled.
	/// </summary>
	private void UpdateBgm()
	{
		PopUpControl.inst.Alert(LocalizationDB.Dynamic("\uc54c\ub9bc"), LocalizationDB.Dynamic("\uc74c\uc545 \uc124\uc815\uc774 \ubcc0\uacbd\ub418\uc5c8\uc2b5\ub2c8\ub2e4."), null);
		MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInSettingManBGM();
		if (LobbyResult.user.bgm)
		{
			if (!SoundManager.Instance.IsPlaying_BGM())
			{
				SoundManager.Instance.PlaySoundBGM(SoundBGMType.Lobby);
			}
		}
		else if (SoundManager.Instance != null)
		{
			SoundManager.Instance.StopSoundBGM();
		}
	}

	public void RefreshUI_Push()
	{
		if (LobbyResult.user.receivePushMsg)
		{
			this.objPushOn.SetActive(true);
			this.objPushOff.SetActive(false);
		}
		else
		{
			this.objPushOn.SetActive(false);
			this.objPushOff.SetActive(true);
		}
	}

	/// <summary>
	/// The UI is not changed here; it changes only in UpdateBgm, which runs when SetBGM invokes
	/// this callback.
	/// </summary>
	private void OnClickBgmOn()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetBGM(true, delegate()
		{
			this.UpdateBgm();
		});
	}

	private void OnClickBgmOff()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetBGM(false, delegate()
		{
			this.UpdateBgm();
		});
	}

	/// <summary>
	/// Unlike UpdateBgm, nothing is started or stopped; the change is only announced and passed to
	/// the refresher.
	/// </summary>
	private void UpdateFX()
	{
		PopUpControl.inst.Alert(LocalizationDB.Dynamic("\uc54c\ub9bc"), LocalizationDB.Dynamic("\ud6a8\uacfc\uc74c \uc124\uc815\uc774 \ubcc0\uacbd\ub418\uc5c8\uc2b5\ub2c8\ub2e4."), null);
		MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInSettingManFX();
	}

	private void OnClickFXOn()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetFX(true, delegate()
		{
			this.UpdateFX();
		});
	}

	private void OnClickFXOff()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetFX(false, delegate()
		{
			this.UpdateFX();
		});
	}

	/// <summary>
	/// Saves locally and redraws at once with no server round trip, then shows a localized notice.
	/// </summary>
	private void OnClickSearchEffectOn()
	{
		GlobalData.SaveSearchOption(true);
		this.RefreshUI_Search();
		PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("\ud0d0\uc0c9\uc2dc \ubc30\uacbd \uc804\ud658 \ud6a8\uacfc\ub97c \ud65c\uc131\ud654 \ud569\ub2c8\ub2e4"));
	}

	private void OnClickSearchEffectOff()
	{
		GlobalData.SaveSearchOption(false);
		this.RefreshUI_Search();
		PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("\ud0d0\uc0c9\uc2dc \ubc30\uacbd \uc804\ud658 \ud6a8\uacfc\ub97c \ube44\ud65c\uc131\ud654 \ud569\ub2c8\ub2e4"));
	}

	/// <summary>
	/// isOn is the requested new state. An ArchPushHandler_Android is added to this object the
	/// first time. Enabling first waits in WaitRegisterPush for registration; disabling runs the
	/// update callback directly. Either way the loading indicator covers UpdatePushState, and its
	/// completion redraws the push buttons and, when enabling, shows a notice.
	/// </summary>
	private void OnClickPushOn(bool isOn)
	{
		if (!base.gameObject.GetComponent<ArchPushHandler_Android>())
		{
			base.gameObject.AddComponent<ArchPushHandler_Android>();
		}
		this.pushHandler = base.gameObject.GetComponent<ArchPushHandler_Android>();
		if (this.pushHandler == null)
		{
			ArchLogger.Error(string.Format("[Lobby_Setting_Main.OnClickPushOn] handler is null / isOn = {0}", isOn));
			return;
		}
		// Shared by both paths so the push state update and the redraw run the same way, with or
		// without registration first.
		Action callback = delegate()
		{
			MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
			this.pushHandler.UpdatePushState(isOn, delegate
			{
				this.RefreshUI_Push();
				MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
				if (isOn)
				{
					PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("\ud478\uc2dc \uc54c\ub9bc\uc744 \ucf30\uc2b5\ub2c8\ub2e4. \uae30\uae30\uc758 \uc124\uc815\uc744 \ud1b5\ud574\\n\ube14\ub799\uc11c\ubc14\uc774\ubc8c\uc758 \uc54c\ub9bc\uc744 \ud5c8\uc6a9\uc73c\ub85c \ubcc0\uacbd\ud574\uc8fc\uc138\uc694"));
				}
			});
		};
		if (isOn)
		{
			base.StartCoroutine(this.WaitRegisterPush(this.pushHandler, callback));
		}
		else
		{
			callback();
		}
	}

	/// <summary>
	/// Polls IsDone at the end of each frame; if registration never reports done, the callback
	/// never runs.
	/// </summary>
	private IEnumerator WaitRegisterPush(IPushHandler pushHandler, Action callback)
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
		this.pushHandler.RegisterForPush();
		while (!pushHandler.IsDone())
		{
			yield return new WaitForEndOfFrame();
		}
		if (callback != null)
		{
			callback();
		}
		yield break;
	}

	/// <summary>
	/// Picking the language already in use only shows an alert; otherwise a confirmation appears,
	/// and SetLanguage runs only from its confirming handler because the other one is null.
	/// </summary>
	private void ChangeLanguage(SupportLanguage language)
	{
		if (LocalizationDB.language == language)
		{
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("\uac19\uc740 \uc5b8\uc5b4\ub85c \ubcc0\uacbd\ud560 \uc218 \uc5c6\uc2b5\ub2c8\ub2e4."));
			return;
		}
		PopUpControl.inst.TwoButtonAlert(LocalizationDB.Dynamic("\uc54c\ub9bc"), LocalizationDB.Dynamic("\uc815\ub9d0\ub85c \uc5b8\uc5b4 \uc124\uc815\uc744 \ubcc0\uacbd\ud560\uae4c\uc694?"), delegate
		{
			this.SetLanguage(language);
		}, null);
	}

	/// <summary>
	/// Same guard and confirmation as ChangeLanguage, checked against voiceLanguage.
	/// </summary>
	private void ChangeVoice(SupportLanguage voice)
	{
		if (LocalizationDB.voiceLanguage == voice)
		{
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("\uac19\uc740 \uc74c\uc131\uc73c\ub85c \ubcc0\uacbd\ud560 \uc218 \uc5c6\uc2b5\ub2c8\ub2e4."));
			return;
		}
		PopUpControl.inst.TwoButtonAlert(LocalizationDB.Dynamic("\uc54c\ub9bc"), LocalizationDB.Dynamic("\uc815\ub9d0\ub85c \uc74c\uc131 \uc124\uc815\uc744 \ubcc0\uacbd\ud560\uae4c\uc694?"), delegate
		{
			this.SetVoice(voice);
		}, null);
	}

	/// <summary>
	/// Stores the choice locally first, then sends it to the server; on completion the voice label
	/// is redrawn and a one-button popup appears. Either popup handler runs onfinishedCallback,
	/// which stops music, unloads the voice and announcement sound banks, fades out over 0.5 s,
	/// unloads the localized voice and announce bundles and loads the title scene.
	/// </summary>
	private void SetVoice(SupportLanguage voice)
	{
		LocalizationDB.SetVoiceLanguage(voice);
		// Both popup handlers call this, so closing the popup either way leads to the scene
		// change.
		Action onfinishedCallback = delegate()
		{
			if (SoundManager.Instance != null)
			{
				SoundManager.Instance.StopSoundBGM();
			}
			MonoBehaviourInstance<SoundLoader>.inst.UnloadVoiceBank();
			MonoBehaviourInstance<SoundLoader>.inst.UnloadAnnounceBank();
			MonoBehaviourInstance<Lobby_Fade>.inst.FadeOut(0.5f, Lobby_Fade.Curve.EaseIn, delegate
			{
				SingletonMonoBehaviour<AssetBundleManager>.Instance.UnLoadLocalizedAssets(global::BlackSurvival.Model.AssetBundles.Instance.GetVoiceAssets());
				SingletonMonoBehaviour<AssetBundleManager>.Instance.UnLoadLocalizedAssets(global::BlackSurvival.Model.AssetBundles.Instance.GetAnnounceAssets());
				GlobalData.LoadTitleScene();
			});
		};
		MonoBehaviourInstance<Lobby_Request_Manager>.inst.SetVoiceLanguage(SupportLanguageExtension.FromAppLanguage(voice), delegate()
		{
			this.RefreshUI_Voice();
			PopUpControl.inst.CustomSimplePopup(ButtonCountType.ONE, LocalizationDB.Dynamic("\uc54c\ub9bc"), LocalizationDB.Dynamic("\uc74c\uc131\uc774 \ubcc0\uacbd\ub418\uc5c8\uc2b5\ub2c8\ub2e4."), "\ud655\uc778", string.Empty, delegate
			{
				onfinishedCallback();
			}, delegate
			{
				onfinishedCallback();
			});
		});
	}

	/// <summary>
	/// Same flow as SetVoice, but the finish step unloads the general localized bundles and also
	/// removes them from the asset list before loading the title scene; sound banks are left alone.
	/// </summary>
	private void SetLanguage(SupportLanguage language)
	{
		LocalizationDB.SetLanguage(language);
		Action onfinishedCallback = delegate()
		{
			if (SoundManager.Instance != null)
			{
				SoundManager.Instance.StopSoundBGM();
			}
			MonoBehaviourInstance<Lobby_Fade>.inst.FadeOut(0.5f, Lobby_Fade.Curve.EaseIn, delegate
			{
				SingletonMonoBehaviour<AssetBundleManager>.Instance.UnLoadLocalizedAssets(global::BlackSurvival.Model.AssetBundles.Instance.GetLocalizedAssets());
				global::BlackSurvival.Model.AssetBundles.Instance.RemoveLocalizedAssets();
				GlobalData.LoadTitleScene();
			});
		};
		MonoBehaviourInstance<Lobby_Request_Manager>.inst.SetLanguae(SupportLanguageExtension.FromAppLanguage(language), delegate()
		{
			this.RefreshUI_Language();
			PopUpControl.inst.CustomSimplePopup(ButtonCountType.ONE, LocalizationDB.Dynamic("\uc54c\ub9bc"), LocalizationDB.Dynamic("\uc5b8\uc5b4\uac00 \ubcc0\uacbd\ub418\uc5c8\uc2b5\ub2c8\ub2e4."), "\ud655\uc778", string.Empty, delegate
			{
				onfinishedCallback();
			}, delegate
			{
				onfinishedCallback();
			});
		});
	}

	/// <summary>
	/// Restores the CLOSE back-key state that opening a detail panel set to NONE. If the clicked
	/// object carries a ButtonProperty tagged "FAQ", the Helpshift unread count is queried again
	/// and both this badge and the lobby's settings badge are redrawn. Last, the clicked object's
	/// parent fades out, getting a FadeControl first if it has none.
	/// </summary>
	private void OnClickDetailOptionBackCollider(GameObject _gameObj)
	{
		GlobalData.BackKeyStatusInScence = BackKeyStatus.CLOSE;
		if (_gameObj.GetComponent<ButtonProperty>())
		{
			object property = _gameObj.GetComponent<ButtonProperty>().property;
			if (property.ToString().Equals("FAQ"))
			{
				LobbyResult.helpshiftNotiCount = HelpshiftSdk.getInstance().getNotificationCount(false);
				this.RefeshUI_NewIcon_Helpshift();
				Lobby_Main.Instance.RefeshSettingNewIcon();
			}
		}
		if (!_gameObj.transform.parent.GetComponent<FadeControl>())
		{
			_gameObj.transform.parent.gameObject.AddComponent<FadeControl>();
		}
		_gameObj.transform.parent.GetComponent<FadeControl>().FadeOut();
	}

	/// <summary>
	/// On a match, sends the user reset request and then clears the local user number through
	/// RemoveUserNum; otherwise shows a mismatch alert.
	/// </summary>
	public void ValidationInitRandomCode()
	{
		if (PopUpControl.inst.GetInputValue().Equals("PopUpControl.inst.randomCode"))
		{
			MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetUserInit(delegate
			{
				this.RemoveUserNum();
			});
		}
		else
		{
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("\ucf54\ub4dc \ubc88\ud638\uac00 \uc77c\uce58\ud558\uc9c0 \uc54a\uc2b5\ub2c8\ub2e4."));
		}
	}

	/// <summary>
	/// Stops music, overwrites the stored encrypted user number with an empty string and loads the
	/// title scene.
	/// </summary>
	private void RemoveUserNum()
	{
		if (SoundManager.Instance != null)
		{
			SoundManager.Instance.StopSoundBGM();
		}
		GlobalData.SaveEncryptedUserNum(string.Empty);
		GlobalData.LoadScene(SceneName.Title);
	}

	/// <summary>
	/// Callback of the UserInfo alert: sends the reset request at once and, on completion, clears
	/// the local user number.
	/// </summary>
	public void ShowUserInitSelectPopUpOneMore()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetUserInit(delegate
		{
			this.RemoveUserNum();
		});
	}

	/// <summary>
	/// Maps the button's optionText to a voice language; null or any other text does nothing.
	/// </summary>
	public void OnClickVoice(ButtonProperty buttonProperty)
	{
		string optionText = buttonProperty.optionText;
		if (optionText != null)
		{
			if (optionText == "English")
			{
				this.ChangeVoice(SupportLanguage.English);
				return;
			}
			if (optionText == "Korean")
			{
				this.ChangeVoice(SupportLanguage.Korean);
				return;
			}
			if (optionText == "Japanese")
			{
				this.ChangeVoice(SupportLanguage.Japanese);
				return;
			}
		}
	}

	/// <summary>
	/// One entry point for the panel's buttons: plays the click sound, then switches on the key
	/// StringUtil.GetLastIndexString derives from the clicked object's name. Keys not listed do
	/// nothing beyond the sound.
	/// </summary>
	public void OnClickSettingMain(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		string buttonName = StringUtil.GetLastIndexString(_gameObj.name);
		switch (buttonName)
		{
		case "Close":
			MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
			break;
		case "Device":
			// Opening a detail panel sets the back-key state to NONE; clicking that panel's back
			// collider sets it back to CLOSE.
			GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
			this.objDetailOptionDevice.SetActive(true);
			break;
		case "Language":
			GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
			this.objDetailOptionLanguage.SetActive(true);
			break;
		case "Voice":
			GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
			this.objDetailOptionVoice.SetActive(true);
			break;
		// The On/Off buttons toggle: the visible button shows the current state, so clicking it
		// requests the opposite. E.g. with BGM on, "BgmOn" is the active button, and clicking it
		// calls OnClickBgmOff.
		case "BgmOn":
			this.OnClickBgmOff();
			break;
		case "BgmOff":
			this.OnClickBgmOn();
			break;
		case "FXOn":
			this.OnClickFXOff();
			break;
		case "FXOff":
			this.OnClickFXOn();
			break;
		case "SearchOn":
			this.OnClickSearchEffectOff();
			break;
		case "SearchOff":
			this.OnClickSearchEffectOn();
			break;
		// Same inversion: the visible PushOn button requests OnClickPushOn(false).
		case "PushOn":
			this.OnClickPushOn(false);
			break;
		case "PushOff":
			this.OnClickPushOn(true);
			break;
		// Every text language goes through ChangeLanguage's same-language check and confirmation.
		case "English":
			this.ChangeLanguage(SupportLanguage.English);
			break;
		case "Japanese":
			this.ChangeLanguage(SupportLanguage.Japanese);
			break;
		case "Korean":
			this.ChangeLanguage(SupportLanguage.Korean);
			break;
		case "Thai":
			this.ChangeLanguage(SupportLanguage.Thai);
			break;
		case "Spanish":
			this.ChangeLanguage(SupportLanguage.Spanish);
			break;
		case "Vietnamese":
			this.ChangeLanguage(SupportLanguage.Vietnamese);
			break;
		case "Russian":
			this.ChangeLanguage(SupportLanguage.Russian);
			break;
		case "Indonesian":
			this.ChangeLanguage(SupportLanguage.Indonesian);
			break;
		case "ChineseSimplified":
			this.ChangeLanguage(SupportLanguage.ChineseSimplified);
			break;
		case "ChineseTraditional":
			this.ChangeLanguage(SupportLanguage.ChineseTraditional);
			break;
		case "French":
			this.ChangeLanguage(SupportLanguage.French);
			break;
		case "Italian":
			this.ChangeLanguage(SupportLanguage.Italian);
			break;
		case "Portuguese":
			this.ChangeLanguage(SupportLanguage.Portuguese);
			break;
		case "German":
			this.ChangeLanguage(SupportLanguage.German);
			break;
		case "BackCollider":
			// While the social device panel is active and blocking events, back clicks are
			// swallowed and the detail panel stays open.
			if (this.social != null && this.social.isActiveAndEnabled && this.social.IsBlockEventState)
			{
				ArchLogger.Debug("[계정연동 중] 취소방지 Setting_main");
				return;
			}
			this.OnClickDetailOptionBackCollider(_gameObj);
			break;
		case "GameInfo":
			GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
			this.objDetailOptionGameInfo.SetActive(true);
			break;
		case "Credits":
			MonoBehaviourInstance<Lobby_Request_Manager>.Instance.GetScenarioClearedTaskActAndShowPanel();
			break;
		case "Grade":
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("\uc900\ube44\uc911\uc785\ub2c8\ub2e4."));
			break;
		case "Forum":
			GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
			this.objDetailOptionForum.SetActive(true);
			break;
		case "NaverCafe":
			GlobalData.GoToCafe();
			break;
		case "Inven":
			Application.OpenURL("https://www.reddit.com/r/BlackSurvival/wiki/index");
			break;
		case "AccessTerms":
			// Shows the terms panel and registers callbacks so its description turns on after the
			// show animation ends and turns off before the close animation.
			MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Setting_Info_AccessTerms.Instance.gameObject);
			MonoBehaviourInstance<LayerControl>.Instance.SetCallbackOnfinished_Ani_Show(new LayerControl.Onfinished_Ani_Show(Lobby_Setting_Info_AccessTerms.Instance.SetActiveOn_AccessTerms_Desc));
			MonoBehaviourInstance<LayerControl>.Instance.SetCallbackBeforeEvent_Ani_Close(new LayerControl.OnBeforeEvent_Ani_Close(Lobby_Setting_Info_AccessTerms.Instance.SetActiveFalse_AccessTerms_Desc));
			break;
		case "Problem":
			GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
			this.objDetailOptionProblem.SetActive(true);
			break;
		case "UserInfo":
			// Confirmation alert; its callback sends the reset request through
			// ShowUserInitSelectPopUpOneMore.
			PopUpControl.inst.Alert(LocalizationDB.Dynamic("\uacbd\uace0"), LocalizationDB.Dynamic("\ubaa8\ub4e0 \ub370\uc774\ud130\ub97c\\n\ucd08\uae30\ud654 \ud558\uc2dc\uaca0\uc2b5\ub2c8\uae4c?"), new EventDelegate.Callback(this.ShowUserInitSelectPopUpOneMore));
			break;
		case "FAQ":
			UnityEngine.Debug.Log("FAQ");
			Singleton<HelpShiftObject>.inst.onShowFAQsClick();
			break;
		// Game and Report open the same conversation view; Suggest passes the extra "localization"
		// argument.
		case "Game":
		case "Report":
			Singleton<HelpShiftObject>.inst.onShowConversationClick();
			break;
		case "Suggest":
			Singleton<HelpShiftObject>.inst.onShowConversationClick("localization");
			break;
		}
	}

	/// <summary>
	/// Opens the support web page in the external browser.
	/// </summary>
	private void OpenHelpshiftWeb()
	{
		Application.OpenURL("https://brinovan.helpshift.com/a/blacksurvival/?p=all");
	}
}
