using UnityEngine;

/// <summary>
/// What the lobby scene holds for the game-mode, ready, wait-room, league, titles and records
/// screens: the mode slots, the buttons wired to their handlers as the scene wires them, and the
/// panels of the classes Lobby.cs does not make (ready screen, records, the two title lists).
/// </summary>
public partial class Lobby
{
	partial void BuildGameModeLeagueScreens()
	{
		// Game modes: three mode slots, the two tabs and close.
		Transform gameMode = Lobby_Tab_GameMode.Instance.transform;
		for (int i = 1; i <= 3; i++)
		{
			gameMode.FindChild("Scroll_Select_GameMode/Grid_Select_GameMode/Obj_Select_GameMode_" + i);
		}
		gameMode.gameObject.AddComponent<Lobby_Tab_Control>();
		SceneTab(gameMode, "Btn_GameMode_PVP", "OnClickGameMode");
		SceneTab(gameMode, "Btn_GameMode_TUTORIAL", "OnClickGameMode");
		Wire(gameMode, "Btn_GameMode_Close", "OnClickGameMode");

		// Ready screen
		Lobby_Ready_Duel.Instance = ScenePanel<Lobby_Ready_Duel>("Panel_Ready_Duel", 300);
		Wire(Lobby_Ready_Duel.Instance.transform, "Btn_Ready_Duel_Close", "OnClickReadyDuel");
		Lobby_Ready_Duel.Instance.InitConnectObject();

		// Wait room: its buttons; a tap on a player's slot bans them; the chat line opens the chat.
		Lobby_WaitRoom waitRoom = Lobby_WaitRoom.Instance;
		const string OWNER = "Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner/";
		Wire(waitRoom.transform, "Btn_WaitRoom_Close", "OnClickWaitRoom");
		Wire(waitRoom.transform, OWNER + "Obj_WaitRoom_Hidden_Owner_Invite/Btn_WaitRoom_Hidden_Owner_Invite", "OnClickWaitRoom");
		Wire(waitRoom.transform, OWNER + "Obj_WaitRoom_Hidden_Owner_Start/Btn_WaitRoom_Hidden_Owner_Start", "OnClickWaitRoom");
		Wire(waitRoom.transform, OWNER + "Obj_WaitRoom_Hidden_Owner_AI/Btn_WaitRoom_Hidden_Owner_AI", "OnClickWaitRoom");
		Wire(waitRoom.transform, "Obj_WaitRoom_Rank/Btn_WaitRoom_Waiting", "OnClickWaitRoom");
		Wire(waitRoom.transform, "Obj_WaitRoom_Hidden/Obj_WaitRoom_Chat/Btn_WaitRoom_Chat", "OnClickChatButton");
		for (int i = 1; i <= 10; i++)
		{
			Transform slot = waitRoom.transform.FindChild("Obj_WaitRoom_JoinUser_List/Obj_WaitRoom_JoinUser_" + i);
			UILabel nickname = slot.FindChild("Label_WaitRoom_JoinUser_Name").GetComponent<UILabel>();
			UIEventListener.Get(slot.gameObject).onClick = go => waitRoom.OnclickBan(nickname.text);
			for (int star = 1; star <= (int)BlackSurvival.Model.CharacterGrade.FIVE_STAR; star++)
			{
				slot.FindChild("Obj_WaitRoom_JoinUser_Grade/Spr_Star_" + star).GetComponent<UISprite>();
			}
		}

		// League: the two tabs and close (no tab shows the top 100); the season list, folded until its
		// button opens it, whose buttons put the chosen season's name on the list button.
		Transform league = Lobby_Tab_League.Instance.transform;
		Lobby_Tab_League_Top100.Instance.gameObject.SetActive(false);
		league.gameObject.AddComponent<Lobby_Tab_Control>();
		SceneTab(league, "Btn_League_MYINFO", "OnClickLeague");
		SceneTab(league, "Btn_League_FAME", "OnClickLeague");
		Wire(league, "Btn_League_Close", "OnClickLeague");
		Transform fameList = Lobby_Tab_League_Fame.Instance.transform.FindChild("ListButton/FameListButtons");
		fameList.GetComponent<UIPanel>().alpha = 0f;
		TweenAlpha fameListTween = fameList.gameObject.AddComponent<TweenAlpha>();
		fameListTween.from = 0f;
		fameListTween.enabled = false;
		fameList.parent.gameObject.AddComponent<UIPlayTween>().tweenTarget = fameList.gameObject;
		string[] seasons = { "FAMESEASON1", "FAMESEASON2", "FAMEBETA", "FAMESEASON25" };
		string[] seasonNames = { "시즌1", "시즌2", "베타", "시즌2.5" };
		for (int i = 0; i < seasons.Length; i++)
		{
			Transform seasonButton = fameList.FindChild("Btn_Fame_" + seasons[i]);
			Wire(league, seasonButton.gameObject, "OnClickFame");
			UILabel seasonLabel = seasonButton.FindChild("Label").GetComponent<UILabel>();
			seasonLabel.text = LocalizationDB.Dynamic(seasonNames[i]);
			UIEventListener.Get(seasonButton.gameObject).onClick = go => Lobby_Tab_League_Fame.Instance.UpdateListButtonLabel(seasonLabel);
		}
		// MYINFO's league help: hidden until its button opens it; its back collider closes it.
		Transform myInfo = Lobby_Tab_League_MyInfo.Instance.transform;
		Wire(myInfo, "Btn_League_MyInfo_Help", "OnClickShowLeagueTooltip");
		Wire(myInfo, "Obj_YN_Tab_League_MyInfo_Help/Btn_BackCollider", "OnClickLeagueHelpBackCollider");
		myInfo.FindChild("Obj_YN_Tab_League_MyInfo_Help").gameObject.SetActive(false);

		// Titles: the tabs, Google Play and close; the two lists.
		Transform title = Lobby_Tab_Title.Instance.transform;
		title.gameObject.AddComponent<Lobby_Tab_Control>();
		SceneTab(title, "Btn_Title_HAVE", "OnClickTitle");
		SceneTab(title, "Btn_Title_NONEHAVE", "OnClickTitle");
		Wire(title, "Btn_Title_GooglePlay", "OnClickTitle");
		Wire(title, "Btn_Title_Close", "OnClickTitle");
		Lobby_Tab_Title_Have.Instance = title.FindChild("Obj_Title_Have").gameObject.AddComponent<Lobby_Tab_Title_Have>();
		Lobby_Tab_Title_Have.Instance.InitConnectObject();
		Lobby_Tab_Title_Have_None.Instance = title.FindChild("Obj_Title_Have_None").gameObject.AddComponent<Lobby_Tab_Title_Have_None>();
		Lobby_Tab_Title_Have_None.Instance.InitConnectObject();

		// Records
		Lobby_Tab_Record_Score.Instance = ScenePanel<Lobby_Tab_Record_Score>("Panel_Tab_Record_Score", 310);
		Wire(Lobby_Tab_Record_Score.Instance.transform, "Btn_Record_Score_Close", "OnClickRecordScore");
		Lobby_Tab_Record_Score.Instance.InitConnectObject();
	}

	/// <summary>
	/// A hidden panel under the lobby, drawn at the given depth.
	/// </summary>
	private T ScenePanel<T>(string name, int depth) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.SetParent(transform, false);
		go.AddComponent<UIPanel>().depth = depth;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A button that is also one of the panel's tabs (Lobby_Tab_Control marks the selected one).
	/// </summary>
	private void SceneTab(Transform panel, string path, string function)
	{
		panel.FindChild(path).gameObject.AddComponent<UIToggle>().group = panel.name.GetHashCode();
		Wire(panel, path, function);
	}
}
