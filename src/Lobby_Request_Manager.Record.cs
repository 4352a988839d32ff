using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The records screen's requests.
/// </summary>
public partial class Lobby_Request_Manager
{
	/// <summary>
	/// Opens the records screen on the total record. Its character list starts with a place for the
	/// total, then the characters the user has played.
	/// </summary>
	public void GetRecentRecordAndShowPanel()
	{
		LoadingOn();
		RequestDelegate.request<UserApi.RecordResult>(UserApi.Records(LobbyResult.user.userNum), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err.message, null);
				return;
			}

			LobbyResult.battleRecord = res.battleRecord;
			LobbyResult.battleRecordCharacters = new System.Collections.Generic.List<Character> { new Character() };
			LobbyResult.battleRecordCharacters.AddRange(res.characters);
			LayerControl.Instance.ShowPanel(Lobby_Tab_Record_Score.Instance.gameObject);
			Lobby_Tab_Record_Score.Instance.RefeshTotalUIDataInThisPanel();
		});
	}

	/// <summary>
	/// The user's characters are loaded first when the lobby has none yet.
	/// </summary>
	public void GetCharListAndGetRecentRecordAndShowPanel()
	{
		LoadingOn();
		RequestDelegate.request<CharacterApi.CharactersResult>(CharacterApi.characters(), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err.message, null);
				return;
			}

			LobbyResult.charList = res.characters;
			LobbyResult.UpdateCharacterRecoveringTimes();
			GetRecentRecordAndShowPanel();
		});
	}

	/// <summary>
	/// Keeps the character's record in LobbyResult, then calls back to show it.
	/// </summary>
	public void GetCharacterRecordAndShow(int characterClass, System.Action callback)
	{
		LoadingOn();
		RequestDelegate.request<UserApi.CharacterRecordResult>(UserApi.CharacterRecord(LobbyResult.user.userNum, characterClass), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err.message, null);
				return;
			}

			LobbyResult.selectCharacterRecord = res.characterRecord;
			callback();
		});
	}
}
