using System;
using UnityEngine;

/// <summary>
/// The league screen's requests: the current rankings and a past season's hall of fame.
/// </summary>
public partial class Lobby_Request_Manager
{
	/// <summary>
	/// Opens the league screen (when closed) on the user's own ranking, with the rankings as the
	/// server has them now.
	/// </summary>
	public void ShowRankingPanel()
	{
		LoadingOn();
		RequestDelegate.request<LobbyApi.RankingResult>(LobbyApi.Rankings(), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err.message, null);
				return;
			}

			LobbyResult.topRankingList = res.topRankings;
			LobbyResult.myRanking = res.myRanking;
			LayerControl.Instance.ShowPanel(Lobby_Tab_League.Instance.gameObject);
			Lobby_Tab_League.Instance.Tab_League_Type = Lobby_Tab_League.PanelLeagueTabType.MYINFO;
		});
	}

	/// <summary>
	/// Keeps the season's hall of fame in LobbyResult, then calls back to show it.
	/// </summary>
	public void GetLastSeasonHonorListAndShowPanel(int season, Action callback)
	{
		LoadingOn();
		RequestDelegate.request<LobbyApi.HonorResult>(LobbyApi.LastSeasonHonors(season), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err.message, null);
				return;
			}

			LobbyResult.lastSeasonHonorList = res.honors;
			if (callback != null)
			{
				callback();
			}
		});
	}
}
