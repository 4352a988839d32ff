/*
 * Sets a tile to the unlocked hidden mode. A click clears observer selection and opens the ready
 * panel in HIDDEN mode, so a dead character is allowed.
 */
using UnityEngine;

public class Lobby_Content_GameMode_Hidden : Content_GameMode
{
	public void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco)
	{
		_mutiDeco.ChangeSprtie(baseClass, "Secret", "Front");
		_mutiDeco.ChangeText(baseClass, LocalizationDB.Dynamic("비공개 대전"), LocalizationDB.Dynamic("친구들과 우정파괴 게임을 진행합니다(업적, 실험일지 조건 달성 불가능)"),"");
		_mutiDeco.ChangeLock_Wire(baseClass, false);	
		baseClass.SetCallbackClick(()=>{
			Lobby_Ready_Duel.Instance.SetSelectedObserver(false);
			baseClass.ShowReadyPanel(PlayMode.HIDDEN);
		});
	}
}
