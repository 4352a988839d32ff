using System.Collections;

/// <summary>
/// Logs in and fills LobbyResult with the user and the data the lobby opens with. A failed request
/// shows its message and leaves the entry not done.
/// </summary>
public class GameInitializeEntry_Login : GameInitializeEntryBase
{
	public GameInitializeEntry_Login()
	{
		this.title = "로그인 중입니다.";
	}

	public override void Start()
	{
		helper._Coroutine(Login());
	}

	IEnumerator Login()
	{
		bool failed = false;
		yield return RequestDelegate.requestCoroutine<UserApi.UserLoginInfo>(UserApi.Login(), (err, res) =>
		{
			if (err != null)
			{
				failed = true;
				progress.SetTitle(err.message);
				return;
			}
			LobbyResult.userLoginInfo = res;
			LobbyResult.SetUser(res.user);
		});
		if (failed)
		{
			yield break;
		}

		yield return RequestDelegate.requestCoroutine<LobbyApi.LobbyInitResult>(LobbyApi.LobbyInit(), (err, res) =>
		{
			if (err != null)
			{
				progress.SetTitle(err.message);
				return;
			}
			LobbyResult.initData = res;
			LobbyResult.charList = res.characters;
			LobbyResult.UpdateCharacterRecoveringTimes();
			LobbyResult.SetEnterCharacterByNumber(LobbyResult.user.activeCharacterNum);
			LobbyResult.skinList = res.skins;
			LobbyResult.mailList = res.mails;
			LobbyResult.SortMailList();
			LobbyResult.topRankingList = res.topRankings;
			LobbyResult.myRanking = res.myRanking;
			LobbyResult.promotionNoticeList = res.promotionNotices;
			Done();
		});
	}
}
