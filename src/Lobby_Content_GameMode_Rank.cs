/*
 * Sets a tile to rank mode based on the user's league. An eligible league gets an unlocked tile
 * whose click opens the ready panel. Otherwise the tile is drawn locked, and a click only shows an
 * alert.
 */
using UnityEngine;
using BlackSurvival.Model;

public class Lobby_Content_GameMode_Rank : Content_GameMode
{
	public void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco)
	{
		_mutiDeco.ChangeSprtie(baseClass, "Rank", "Front");
		
		if(PlayModeExtension.IsEnterableLeague(PlayMode.RANK, LobbyResult.user.league)){
			_mutiDeco.ChangeText(baseClass, LocalizationDB.Dynamic("랭크 대전"), LocalizationDB.Dynamic("순위에 따라 랭킹포인트가 변동됩니다."),"");
			_mutiDeco.ChangeLock_Wire(baseClass, false);	
			baseClass.SetCallbackClick(()=>{
				baseClass.ShowReadyPanel(PlayMode.RANK);
			});
		}
		else {
			_mutiDeco.ChangeText(baseClass, LocalizationDB.Dynamic("랭크 대전"), LocalizationDB.Dynamic("육식 리그에서만 참여 가능합니다."),"");
			// Locking also paints the text red through ChangeLockStatus, overriding any earlier
			// color decoration.
			_mutiDeco.ChangeLock_Wire(baseClass, true);
			baseClass.SetCallbackClick(()=>{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("진입 불가"), LocalizationDB.Dynamic("육식리그만 진입 가능합니다"), null);
			});
		}

	}

}
