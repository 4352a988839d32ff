/*
 * Sets a tile to the unlocked observer mode. A click marks observer selection and opens the ready
 * panel with PlayMode.HIDDEN, skipping the dead-character check.
 */
using UnityEngine;

public class Lobby_Content_GameMode_Observer : Content_GameMode
{
	public void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco)
	{
		_mutiDeco.ChangeSprtie(baseClass, "Secret", "Front");
		_mutiDeco.ChangeText(baseClass, LocalizationDB.Dynamic("관전 모드"), LocalizationDB.Dynamic("관전 게임을 진행합니다(업적, 실험일지 조건 달성 불가능)"),"");
		_mutiDeco.ChangeLock_Wire(baseClass, false);	
		baseClass.SetCallbackClick(()=>{
			Lobby_Ready_Duel.Instance.SetSelectedObserver(true);
			baseClass.ShowReadyPanel(PlayMode.HIDDEN);
		});
	}
}
