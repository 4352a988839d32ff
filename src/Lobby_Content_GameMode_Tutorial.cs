using UnityEngine;

public class Lobby_Content_GameMode_Tutorial : Content_GameMode
{
	public void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco)
	{
		_mutiDeco.ChangeSprtie(baseClass, "Tutorial", "Front");
		_mutiDeco.ChangeText(baseClass, LocalizationDB.Dynamic("튜토리얼"), LocalizationDB.Dynamic("기본 조작과 진행 방법을 배웁니다."), "");
		_mutiDeco.ChangeLock_Wire(baseClass, false);
		// Practice is played alone in the scenario scene, with no ready screen.
		baseClass.SetCallbackClick(()=>{
			GlobalData.playMode = PlayMode.SCENARIO;
			GlobalData.IsScenarioMode = true;
			Lobby_Main.Instance.CallbackGoToScenarioScene();
		});
	}
}
