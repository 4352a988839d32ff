/*
 * Sets up the item-making practice entry of the lobby's game mode list: its sprite, texts and
 * unlocked state, plus a click that switches to scenario play and loads the scenario scene.
 */
using UnityEngine;

public class Lobby_Content_GameMode_MakingPractice : Content_GameMode
{
	public void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco)
	{
		_mutiDeco.ChangeSprtie(baseClass, "Making", "Front");
		_mutiDeco.ChangeText(baseClass, LocalizationDB.Dynamic("제작 연습"), LocalizationDB.Dynamic("아이템 제작을 연습합니다."), "");
		_mutiDeco.ChangeLock_Wire(baseClass, false);
		// Like the tutorial, played alone in the scenario scene.
		baseClass.SetCallbackClick(()=>{
			// Both global flags are set before the scene call, so they are already in place when
			// it runs.
			GlobalData.playMode = PlayMode.SCENARIO;
			GlobalData.IsScenarioMode = true;
			Lobby_Main.Instance.CallbackGoToScenarioScene();
		});
	}
}
