using UnityEngine;

public class Lobby_Content_GameMode_Normal : Content_GameMode
{
	public void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco)
	{
		_mutiDeco.ChangeSprtie(baseClass, "Normal", "Front");
		_mutiDeco.ChangeText(baseClass, PlayMode.NORMAL.GetName(), LocalizationDB.Dynamic("리그에 맞는 난이도로 대전합니다."), "");
		_mutiDeco.ChangeLock_Wire(baseClass, false);
		// Clears the observer flag, then opens the ready panel with the difficulties of the user's league.
		baseClass.SetCallbackClick(()=>{
			Lobby_Ready_Duel.Instance.SetSelectedObserver(false);
			baseClass.ShowReadyPanel(PlayMode.NORMAL);
		});
	}
}
