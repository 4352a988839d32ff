/// <summary>
/// Refreshes of the league and titles screens.
/// </summary>
public partial class Lobby_UIData_Refresher
{
	/// <summary>
	/// Each league and title panel is redrawn through its own singleton instance.
	/// </summary>
	public void RefreshUIDataInTabLeagueMyInfo()
	{
		Lobby_Tab_League_MyInfo.Instance.RefeshTotalUIDataInThisPanel();
	}

	/// <summary>
	/// Unlike the other refreshes, the fame tab is drawn for the fame type passed in.
	/// </summary>
	public void RefreshUIDataInTabLeagueFame(LeagueFameType leagueFameType)
	{
		Lobby_Tab_League_Fame.Instance.RefeshTotalUIDataInThisPanel(leagueFameType);
	}

	public void RefreshUIDataInTabTitleHave()
	{
		Lobby_Tab_Title_Have.Instance.RefeshTotalUIDataInThisPanel();
	}

	/// <summary>
	/// The no-titles view is a separate panel with its own refresh.
	/// </summary>
	public void RefreshUIDataInTabTitleHaveNone()
	{
		Lobby_Tab_Title_Have_None.Instance.RefeshTotalUIDataInThisPanel();
	}
}
