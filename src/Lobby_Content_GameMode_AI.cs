/*
 * Sets a tile to the unlocked AI mode with the shared background and text, and makes a click clear
 * observer selection and open the ready panel in AI mode.
 */
using UnityEngine;

public class Lobby_Content_GameMode_AI : Content_GameMode
{
	public void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco)
	{
		_mutiDeco.ChangeSprtie(baseClass, "Secret", "Front");
		_mutiDeco.ChangeText(baseClass, LocalizationDB.Dynamic("싱글 대전"), LocalizationDB.Dynamic("AI와 함께 마음 편히 연습해보세요.(업적, 실험일지 조건 달성 불가능)"),"");
		_mutiDeco.ChangeLock_Wire(baseClass, false);	
		baseClass.SetCallbackClick(()=>{
			Lobby_Ready_Duel.Instance.SetSelectedObserver(false);
			baseClass.ShowReadyPanel(PlayMode.AI);
		});
	}
}
