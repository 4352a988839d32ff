/*
 * Controls one game-mode tile in the lobby. init binds the child widgets and hooks the frame's
 * click. The Change methods set text, colors, background and the locked or unlocked look, and are
 * driven by the decorator classes. A click first queries the server's maintenance status and only
 * runs the callback from SetCallbackClick when no maintenance is current or upcoming.
 * ShowReadyPanel moves to the ready panel after checking the entering character.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Neptune.Http;
using BlackSurvival.Model;

public class Lobby_Content_GameMode : MonoBehaviour
{
	private UILabel modeName;
	private UILabel desc;
	private UILabel subDesc;
	private GameObject lock_Wire;
	private GameObject iconLock;
	private UISprite sprChange_Wire;
	private UISprite sprBG;
	private GameObject objLock_Wires;
	
	private System.Action clickCallback;
	private UIEventListener clickListener;
	
	/// <summary>
	/// Must run before any Change method or click. Calling it twice adds OnClickGameMode to onClick
	/// twice, so one click would start two server checks.
	/// </summary>
	public void init()
	{
		modeName = transform.FindChild("Label_GameMode_Name").GetComponent<UILabel> ();
		desc = transform.FindChild("Label_GameMode_Desc").GetComponent<UILabel> ();
		subDesc = transform.FindChild("Label_GameMode_Sub_Desc").GetComponent<UILabel> ();
		iconLock = transform.FindChild("Icon_GameMode_Wire_Frame_Lock").gameObject;
		sprChange_Wire = transform.FindChild("Obj_Wire_Frames_UnLock/Spr_GameMode_Wire_Frame_Change").GetComponent<UISprite> ();
		sprBG = transform.FindChild("Bg_GameMode").GetComponent<UISprite> ();
		objLock_Wires = transform.FindChild ("Obj_Wire_Frames_Lock").gameObject;
		clickListener = transform.FindChild ("Btn_GameMode_Frame").GetComponent<UIEventListener> ();
		clickListener.onClick += OnClickGameMode;
	}

	/// <summary>
	/// Keeps a single callback, replacing any earlier one.
	/// </summary>
	public void SetCallbackClick(System.Action callback)
	{
		if(clickCallback != null) 
		{
			clickCallback = null;
		}

		clickCallback = callback;
	}

	public void ChangeName(string text)
	{
		modeName.text = text;
	}

	public void ChangeDesc(string text)
	{
		desc.text = text;
	}

	public void ChangeSubDesc(string text)
	{
		subDesc.text = text;
	}

	public void ChangeTextColor(Color32 _nameColor, Color32 _descColor)
	{
		modeName.color = _nameColor;
		desc.color = _descColor;
	}
	
	public void ChangeBg(string spriteName, string atlasName)
	{
		// The sprite name gets a fixed prefix. For example, "Rank" becomes
		// "Lobby_StartOpt_Btn_Rank". atlasName is not read.
		sprBG.spriteName = "Lobby_StartOpt_Btn_" + spriteName; 
	}
	
	/// <summary>
	/// Locked darkens the background to 0.3 gray, shows the lock icon and wire frame, and sets red
	/// text. Unlocked restores white, hides them and sets black name with white description. Both
	/// branches overwrite text colors, so custom colors must be applied after this.
	/// </summary>
	public void ChangeLockStatus(bool isLock)
	{
		if(isLock) 
		{
			// The wire sprite switches atlas with the lock state, loaded from Resources on every
			// call.
			sprChange_Wire.atlas = Resources.Load("Atlas/Common", typeof(UIAtlas)) as UIAtlas;
			sprChange_Wire.spriteName = "Lobby_Verse_Modeselect_Frame_Wire_01";
			
			sprBG.color = new Color(0.3f,0.3f,0.3f);
			iconLock.SetActive(true);
			
			objLock_Wires.SetActive(true);
			
			ChangeTextColor(new Color32(196,0,0,255), new Color32(255,0,0,255));
		}
		else 
		{
			sprChange_Wire.atlas = Resources.Load("Atlas/LobbyUI_1st", typeof(UIAtlas)) as UIAtlas;
			sprChange_Wire.spriteName = "Lobby_Verse_Modeselect_Frame_Wire_02";
			sprBG.color = new Color(1f,1f,1f);
			iconLock.SetActive(false);
			
			objLock_Wires.SetActive(false);
			
			ChangeTextColor(new Color32(0,0,0,255), new Color32(255,255,255,255));
		}
	}
	
	public void OnClickGameMode(GameObject obj)
	{
		ArchLogger.Debug("[OnClickGameMode]");
		
		// The callback is captured when the coroutine starts, so a callback set later does not
		// affect a check already running.
		if(this.clickCallback != null) {
			StartCoroutine(CheckServerStatus(clickCallback));
		}
		else {
			ArchLogger.Debug("[OnClickGameMode] click event is null");
		}
	}
	
	/// <summary>
	/// A null result from ApiRequestHandler.Process ends the check with no popup and no callback.
	/// During or just before maintenance, the popup replaces the callback. The using block disposes
	/// the request after processing.
	/// </summary>
	IEnumerator CheckServerStatus(System.Action callback){
		using (HttpRequest req = InitApi.ServerCheckTime())
		{
			yield return StartCoroutine(req);
			
			InitApi.ServerCheckTimeResult res = ApiRequestHandler.Process<InitApi.ServerCheckTimeResult>(req);
			
			
			if (res != null) {
				if (res.serverCheck || res.beforeServerCheck) {
					
					PopUpControl.inst.CustomImagePopup (ButtonCountType.TWO, LocalizationDB.Dynamic("점검안내"), string.Format("{0}", res.GetTimeMsg()), LocalizationDB.Dynamic("점검이 곧 시작됩니다"),
					                                    PopupImageFormat.SPRITE,
					                                    "Common_Engineer",
					                                    "네이버카페", "확인", 
					                                    new EventDelegate.Callback(GlobalData.GoToCafe), null);
					
				} else {
					if (callback != null) {
						callback();
					}
				}
			}
			
		}
	}
	
	public void CheckEnterableBetaMode(System.Action<BlackSurvival.Model.BattleTime> callback, bool isClicked)
	{
		StartCoroutine (IsEnterableBetaMode (callback, isClicked));
	}
	
	/// <summary>
	/// The loading indicator is turned off inside the response handler. A server error drops the
	/// callback. When isClicked is true, a time outside the entry window drops it too; when it is
	/// false, that check is skipped and the callback gets res.timeRange.
	/// </summary>
	public IEnumerator IsEnterableBetaMode(System.Action<BlackSurvival.Model.BattleTime> callback, bool isClicked)
	{		
		MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn ();
		
		HttpRequest req = BattleApi.IsEnterableBetaMode();		
		// The loading indicator is turned on before the request. The response handler turns it off
		// again whatever the outcome.
		yield return RequestDelegate.requestCoroutine<BattleApi.BattleEnterableResult> (req, (err,res)=>{
			MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
			
			if(err != null) // 서버에러.
			{
				return;
			}
			
			if(isClicked) // 입장 검사
			{
				string msg = string.Empty;
				if(!res.timeRange.IsEnterableTime(out msg)) // 입장불가시간대 스킵
				{
					return;
				}				
			}
			
			if(callback!=null)
			{
				callback(res.timeRange);
			}
		});
	}

	/// <summary>
	/// The dead-character check is skipped only for HIDDEN, which the observer mode also uses. The
	/// show-animation callback is assigned before ShowPanel, so it is in place when this panel's
	/// animation finishes and rebuilds the summary hidden just above.
	/// </summary>
	public void ShowReadyPanel(PlayMode playmode)
	{
		if((LobbyResult.GetEnterCharacterStatus() == CharacterStatus.DEAD) && 
			(playmode != PlayMode.HIDDEN))
		{
			PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("사망 상태인 캐릭터는\\n출전할 수 없습니다."), null);
			return;
		}
		
		
		GlobalData.playMode = playmode;
		Lobby_WaitRoom.Instance.Wait_Room_Status = WaitRoomStatus.NONE;
		
		MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInReadyDuel();
		
		Lobby_Ready_Duel.Instance.DeActiveSummary();	
		MonoBehaviourInstance<LayerControl>.inst.callbackOnfinished_Ani_Show = delegate {
			Lobby_Ready_Duel.Instance.SetActiveSummary(playmode, LobbyResult.user.league, LobbyResult.enterChar.characterPurchaseType == CharacterPurchaseType.TRIAL);
		};
		MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Ready_Duel.Instance.gameObject);
	}
		
}
