using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// Records screen: the strip of played characters (the total first) and the record of the one
/// selected: games played, wins and kills.
/// </summary>
public class Lobby_Tab_Record_Score : Lobby_Panel_Parent
{
	private const int CHARACTER_SLOT_COUNT = 6;

	private static Lobby_Tab_Record_Score instance;
	public static Lobby_Tab_Record_Score Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	private Lobby_Tab_Record_Score_Characters characters;
	private UILabel lbRecordName;
	private UILabel lbPlayCount;
	private UILabel lbWinCount;
	private UILabel lbKillCount;

	public void InitConnectObject()
	{
		characters = transform.FindChild("Obj_Record_Score_Characters").GetComponent<Lobby_Tab_Record_Score_Characters>();
		characters.InitConnectObject();
		// A tap on a slot selects it; the slot's name carries its record index.
		for (int i = 0; i < CHARACTER_SLOT_COUNT; i++)
		{
			GameObject slot = characters.transform.FindChild(string.Format("Scroll_Record_Score_Character/Grid_Rcord_Score_Character/Obj_Record_Character_{0}", i + 1)).gameObject;
			UIEventListener.Get(slot).onClick = characters.OnClickCharacterRecord;
		}

		lbRecordName = transform.FindChild("Obj_Record_Score/Label_Record_Score_Name").GetComponent<UILabel>();
		lbPlayCount = transform.FindChild("Obj_Record_Score/Label_Record_Score_PlayCount").GetComponent<UILabel>();
		lbWinCount = transform.FindChild("Obj_Record_Score/Label_Record_Score_WinCount").GetComponent<UILabel>();
		lbKillCount = transform.FindChild("Obj_Record_Score/Label_Record_Score_KillCount").GetComponent<UILabel>();
	}

	public void RefeshTotalUIDataInThisPanel()
	{
		characters.RefeshTotalUIDataInThisPanel();
		RefreshUIDataTotalRecord(false);
	}

	/// <summary>
	/// false shows the total record; true asks the server for the selected character's record
	/// and shows it.
	/// </summary>
	public void RefreshUIDataTotalRecord(bool isCharacterRecord)
	{
		if (!isCharacterRecord)
		{
			BattleRecord total = LobbyResult.battleRecord;
			SetRecord(LocalizationDB.Dynamic("총전적"), total.playCount, total.winCount, total.killCount);
			return;
		}

		int characterClass = LobbyResult.battleRecordCharacters[characters.selectedCharIndex].characterClass;
		MonoBehaviourInstance<Lobby_Request_Manager>.inst.GetCharacterRecordAndShow(characterClass, () =>
		{
			CharacterRecord record = LobbyResult.selectCharacterRecord;
			SetRecord(GameDB.character.GetCharacterName(characterClass), record.playCount, record.winCount, record.killCount);
		});
	}

	private void SetRecord(string name, int playCount, int winCount, int killCount)
	{
		lbRecordName.text = name;
		lbPlayCount.text = LocalizationDB.StringFormat("{0}전", playCount);
		lbWinCount.text = LocalizationDB.StringFormat("{0}승", winCount);
		lbKillCount.text = LocalizationDB.StringFormat("{0}킬", killCount);
	}

	public void OnClickRecordScore(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		switch (StringUtil.GetLastIndexString(_gameObj.name))
		{
			case "Close":
				LayerControl.Instance.CloseLastPanel();
				break;
		}
	}
}
