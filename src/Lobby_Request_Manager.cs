using System;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// Sends the lobby's requests and opens the screens that wait for them. While a request runs, the
/// loading overlay blocks the screen. Screens add their own requests in partial files.
/// </summary>
public partial class Lobby_Request_Manager : MonoBehaviourInstance<Lobby_Request_Manager>
{
	private GameObject objLoading;

	protected override void Awake()
	{
		base.Awake();
		objLoading = transform.FindChild("Panel_Loading").gameObject;
		objLoading.SetActive(false);
	}

	public void LoadingOn()
	{
		objLoading.SetActive(true);
	}

	public void LoadingOff()
	{
		objLoading.SetActive(false);
	}

	/// <summary>
	/// Reloads the characters with their records, then runs onFinished.
	/// </summary>
	public void GetCharacterRecordList(Action onFinished)
	{
		LoadingOn();
		RequestDelegate.request<CharacterApi.CharactersResult>(CharacterApi.characters(), (err, res) =>
		{
			LoadingOff();
			if (res == null)
			{
				ArchLogger.Error("[Lobby_Request_Manager.GetCharacterRecordList] {0}", err != null ? err.message : string.Empty);
				return;
			}

			LobbyResult.battleRecordCharacters = res.characters;
			if (onFinished != null)
			{
				onFinished();
			}
		});
	}

	/// <summary>
	/// Debug only: the server puts the user's entered character into the dead state.
	/// </summary>
	public void AdminKillCharacter(long userNum)
	{
		LoadingOn();
		RequestDelegate.request<CharacterApi.CharacterEditResult>(ApiRequestHandler.Post<CharacterApi.CharacterEditResult>("/users/" + userNum + "/killCharacter"), (err, res) =>
		{
			LoadingOff();
			if (res == null)
			{
				ArchLogger.Error("[Lobby_Request_Manager.AdminKillCharacter] {0}", err != null ? err.message : string.Empty);
				return;
			}

			LobbyResult.SetEnterCharacterFromServer(res.character);
			Lobby_UIData_Refresher.Instance.RefreshUIDataInMainEnterPicFrame();
		});
	}

	/// <summary>
	/// Loads the user's characters, then opens the entered character's status.
	/// </summary>
	public void GetEnterCharAndShowPanel()
	{
		LoadingOn();
		RequestDelegate.request<CharacterApi.CharactersResult>(CharacterApi.characters(), (err, res) =>
		{
			LoadingOff();
			if (res == null)
			{
				ArchLogger.Error("[Lobby_Request_Manager.GetEnterCharAndShowPanel] {0}", err != null ? err.message : string.Empty);
				return;
			}

			LobbyResult.charList = res.characters;
			LobbyResult.UpdateCharacterRecoveringTimes();
			LobbyResult.SetEnterCharacterByNumber(LobbyResult.user.activeCharacterNum);
			LobbyResult.SetSelctedCharacter(LobbyResult.enterChar);
			Lobby_Tab_Character.Instance.ReturnStatusTab();
		});
	}

	/// <summary>
	/// Sends the user with one change; the change is kept here once the server has taken it.
	/// </summary>
	private void ModifyUser(Action<UserModifyModel> change, Action keep, Action callback)
	{
		UserModifyModel model = new UserModifyModel(LobbyResult.user);
		change(model);

		LoadingOn();
		RequestDelegate.request<UserApi.ModifyResult>(UserApi.modify(LobbyResult.user.userNum, model), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error("[Lobby_Request_Manager.ModifyUser] {0}", err.message);
				return;
			}

			keep();
			if (callback != null)
				callback();
		});
	}
}
