/*
 * Opens the lobby through G3Lobby and checks the league, fame, title and record panels against the
 * server's data, clicking slash-separated paths and reading labels through TestLobby. Each test
 * gets its own G3Lobby from the field initializer, and Dispose releases it. MY_ROW is the prefix
 * of the user's own ranking row. FAME_ROW is a format string that Fame fills with a fame row
 * number and a label name.
 */
using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;
using Xunit;

public class LeagueTests : IDisposable
{
	const string MY_ROW = "Obj_League_MyInfo/UIPart_League_MyInfo_UserList/myRanking/";
	const string FAME_ROW = "Obj_League_Fame/Scroll_League_Fame_UserList/Grid_League_Fame/Content_League_Fame_UserList_{0}/{1}";
	/// <summary>
	/// xUnit builds the class once per test, so each test gets a new lobby.
	/// </summary>
	readonly G3Lobby lobby = new G3Lobby();

	public void Dispose()
	{
		lobby.Dispose();
	}

	static Lobby_Tab_League LeaguePanel { get { return Lobby_Tab_League.Instance; } }

	/// <summary>
	/// Example: Fame(1, "Label_League_Fame_NickName_1") reads that label in
	/// Content_League_Fame_UserList_1.
	/// </summary>
	static string Fame(int row, string label)
	{
		return TestLobby.Text(LeaguePanel, string.Format(FAME_ROW, row, label));
	}

	[Fact]
	public void LeagueScreenShowsTheServersRankingsAndTheUsersOwnRow()
	{
		lobby.Open();

		TestLobby.Click("Panel_Main/Btn_Main_League");

		Assert.True(LeaguePanel.gameObject.activeSelf);
		// The panel opens on the MYINFO tab. It lists the server ranking's first row and the
		// user's own row, with 1250 EXP.
		Assert.Equal(Lobby_Tab_League.PanelLeagueTabType.MYINFO, LeaguePanel.Tab_League_Type);
		Assert.Equal("검은늑대", TestLobby.Text(LeaguePanel, "Obj_League_MyInfo/UIPart_League_MyInfo_UserList/Scroll_League_MyInfo_UserList/Grid_League_MyInfo/row (0)/nickname"));
		Assert.Equal("테스터", TestLobby.Text(LeaguePanel, MY_ROW + "nickname"));
		Assert.Equal("EXP : 1250", TestLobby.Text(LeaguePanel, "Obj_League_MyInfo/UIPart_League_MyInfo_Rank/Obj_League_MyInfo_Rank_Current/Label_League_MyInfo_Current_Rank_Point"));
		TestLobby.Click(LeaguePanel, "Btn_League_Close");
		// The panel is checked a second after Close, once it has had time to go.
		EngineLoop.RunSeconds(1f);
		Assert.False(LeaguePanel.gameObject.activeSelf);
	}

	[Fact]
	public void FameTabShowsSeason25AndTheSeasonButtonsSwitchSeasons()
	{
		lobby.Open();
		TestLobby.Click("Panel_Main/Btn_Main_League");

		// FAME shows the current season's honors. The season 1 button switches both the tab type
		// and the list, and the list label names the season.
		TestLobby.Click(LeaguePanel, "Btn_League_FAME");
		Assert.True(Lobby_Tab_League_Fame.Instance.gameObject.activeSelf);
		Assert.Equal("검은늑대", Fame(1, "Label_League_Fame_NickName_1"));
		TestLobby.Click(LeaguePanel, "Obj_League_Fame/ListButton/FameListButtons/Btn_Fame_FAMESEASON1");

		Assert.Equal(Lobby_Tab_League.PanelLeagueTabType.FAMESEASON1, LeaguePanel.Tab_League_Type);
		Assert.Equal("초원의왕", Fame(1, "Label_League_Fame_NickName_1"));
		Assert.Equal("시즌1", TestLobby.Text(LeaguePanel, "Obj_League_Fame/ListButton/Label"));
		TestLobby.Click(LeaguePanel, "Btn_League_MYINFO");
		Assert.True(Lobby_Tab_League_MyInfo.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void SeasonListUnfoldsFromItsButtonAndCloseFoldsItFirstUnlessFameIsHidden()
	{
		lobby.Open();
		TestLobby.Click("Panel_Main/Btn_Main_League");
		TestLobby.Click(LeaguePanel, "Btn_League_FAME");
		// The season list's visibility is read from its UIPanel alpha.
		UIPanel list = LeaguePanel.transform.Find("Obj_League_Fame/ListButton/FameListButtons").GetComponent<UIPanel>();

		TestLobby.Click(LeaguePanel, "Obj_League_Fame/ListButton");
		Assert.Equal(1f, list.alpha);

		// While the list is unfolded, the first Close only folds it, and the league panel stays.
		TestLobby.Click(LeaguePanel, "Btn_League_Close");
		Assert.Equal(0f, list.alpha);
		Assert.True(LeaguePanel.gameObject.activeSelf);

		// With the list unfolded but the MYINFO tab shown, Close closes the whole panel.
		TestLobby.Click(LeaguePanel, "Obj_League_Fame/ListButton");
		TestLobby.Click(LeaguePanel, "Btn_League_MYINFO");
		TestLobby.Click(LeaguePanel, "Btn_League_Close");
		EngineLoop.RunSeconds(1f);
		Assert.False(LeaguePanel.gameObject.activeSelf);
	}

	[Fact]
	public void LeagueHelpOpensFromItsButtonAndClosesFromItsBackCollider()
	{
		lobby.Open();
		TestLobby.Click("Panel_Main/Btn_Main_League");
		// Looked up before it opens; Transform.Find also reaches inactive children.
		Transform help = Lobby_Tab_League_MyInfo.Instance.transform.Find("Obj_YN_Tab_League_MyInfo_Help");

		TestLobby.Click(Lobby_Tab_League_MyInfo.Instance, "Btn_League_MyInfo_Help");
		Assert.True(help.gameObject.activeSelf);

		TestLobby.Click(help, "Btn_BackCollider");
		EngineLoop.RunSeconds(1f);
		Assert.False(help.gameObject.activeSelf);
	}

	/// <summary>
	/// Rows hold two honors, sorted by points; a tie shares its rank and the next rank skips.
	/// </summary>
	[Fact]
	public void FameRanksShareTiesAndSkipTheNextRank()
	{
		lobby.Open();
		TestLobby.Click("Panel_Main/Btn_Main_League");

		TestLobby.Click(LeaguePanel, "Btn_League_FAME");

		// Row 1 holds ranks 1 and 2, and row 2 holds ranks 2 and 4. The second and third honors
		// tie, and the fourth skips rank 3.
		Assert.Equal(new[] { "1", "2", "2", "4" }, new[] { Fame(1, "Label_League_Fame_Ranking_1"), Fame(1, "Label_League_Fame_Ranking_2"), Fame(2, "Label_League_Fame_Ranking_1"), Fame(2, "Label_League_Fame_Ranking_2") });
	}

	[Fact]
	public void AnOddHonorListIsRefusedAndTheShownSeasonStays()
	{
		// Before the lobby opens, a season 1 list with a single honor replaces the server's data.
		lobby.SetData("honors/1.json", "{\"cod\":0,\"msg\":\"\",\"rst\":{\"honors\":[{\"nickname\":\"혼자\",\"rankPoint\":100}]}}");
		lobby.Open();
		TestLobby.Click("Panel_Main/Btn_Main_League");
		TestLobby.Click(LeaguePanel, "Btn_League_FAME");

		TestLobby.Click(LeaguePanel, "Obj_League_Fame/ListButton/FameListButtons/Btn_Fame_FAMESEASON1");

		// The refusal shows a popup, and the current season's first name stays on screen.
		Assert.Equal("데이터가 올바르지 않습니다.", TestLobby.PopupText());
		Assert.Equal("검은늑대", Fame(1, "Label_League_Fame_NickName_1"));
	}

	/// <summary>
	/// The user's own row: the rank is hidden below league value 36 and in placement; outside a
	/// carnivorous league the points show "초식 리그"; placement shows its own text there.
	/// </summary>
	[Theory]
	[InlineData(League.SILVER, false, "??", "초식 리그")]
	[InlineData(League.MASTER3, false, "152", "1250")]
	[InlineData(League.MASTER3, true, "??", "배치중입니다")]
	public void OwnRankingRowFollowsLeagueAndPlacement(League league, bool assigning, string rank, string points)
	{
		lobby.Open();
		// Set after Open and before the league button, so the row is built with these values.
		LobbyResult.user.league = league;
		LobbyResult.isAssigningLeague = assigning;

		TestLobby.Click("Panel_Main/Btn_Main_League");
		// The row has been built by now; clearing the static flag keeps it out of later tests.
		LobbyResult.isAssigningLeague = false;

		// By the cases: SILVER hides the rank and shows "초식 리그". MASTER3 shows rank 152 and 1250
		// points. MASTER3 in placement hides the rank and shows the placement text.
		Assert.Equal(rank, TestLobby.Text(LeaguePanel, MY_ROW + "labelRanking"));
		Assert.Equal(points, TestLobby.Text(LeaguePanel, MY_ROW + "rankpoint"));
	}

	[Theory]
	[InlineData(1, "Lobby_League_Bar_1", true)]
	[InlineData(4, "Lobby_League_Bar_0", false)]
	public void TopThreeRankersGetTheirMedal(int rank, string bar, bool medal)
	{
		lobby.Open();

		TestLobby.Click("Panel_Main/Btn_Main_League");

		// The row index is the rank minus one: rank 1 is row (0), rank 4 is row (3).
		Transform row = LeaguePanel.transform.Find("Obj_League_MyInfo/UIPart_League_MyInfo_UserList/Scroll_League_MyInfo_UserList/Grid_League_MyInfo/row (" + (rank - 1) + ")");
		Assert.Equal(bar, row.GetComponent<UISprite>().spriteName);
		// A row enables either the medal sprite or the rank label, never both.
		Assert.Equal(medal, row.Find("sprRanking").GetComponent<UISprite>().enabled);
		Assert.Equal(!medal, row.Find("labelRanking").GetComponent<UILabel>().enabled);
	}

	[Fact]
	public void TitlesScreenSwitchesBetweenHeldAndNotHeldTitlesAndCloses()
	{
		lobby.Open();
		Lobby_Tab_Title title = Lobby_Tab_Title.Instance;
		TestLobby.Click(Lobby_Main.Instance, "Btn_Main_Title");
		Assert.True(title.gameObject.activeSelf);
		// The held list starts empty.
		Assert.Equal(0, Lobby_Tab_Title_Have.Instance.transform.Find("Scroll_Title_Have/Grid_Title_Have").childCount);

		TestLobby.Click(title, "Btn_Title_NONEHAVE");

		Assert.True(Lobby_Tab_Title_Have_None.Instance.gameObject.activeSelf);
		Assert.False(Lobby_Tab_Title_Have.Instance.gameObject.activeSelf);
		Assert.Equal("이름_level1", TestLobby.Text(Lobby_Tab_Title_Have_None.Instance, "Scroll_Title_Have_None/Grid_Title_Have_None/Obj_Title_1/Label_Title_Name"));
		// 87 of the loaded titles are not held.
		Assert.Equal(87, title.achivementTitleInfoList.FindAll(x => !x.IsHave).Count);
		TestLobby.Click(title, "Btn_Title_Close");
		EngineLoop.RunSeconds(1f);
		Assert.False(title.gameObject.activeSelf);
	}

	[Fact]
	public void RecordsScreenShowsTheTotalThenTheChosenCharactersRecord()
	{
		lobby.Open();
		Lobby_Tab_Record_Score record = Lobby_Tab_Record_Score.Instance;

		// The record screen opens from the league icon beside the nickname and first shows 42
		// games in all.
		TestLobby.Click("Panel_Main/Obj_Main_User_NickName_Record/Icon_Click_Main_User_League_Record");

		Assert.True(record.gameObject.activeSelf);
		Assert.Equal("42전", TestLobby.Text(record, "Obj_Record_Score/Label_Record_Score_PlayCount"));
		// Picking Content_Scenario_Char_2 sets selectedCharIndex to 2 and swaps in that
		// character's 12 games and 14 kills.
		TestLobby.Click(record, "Obj_Record_Score_Characters/Scroll_Record_Score_Character/Grid_Rcord_Score_Character/Content_Scenario_Char_2");
		Assert.Equal(2, record.GetComponentInChildren<Lobby_Tab_Record_Score_Characters>().selectedCharIndex);
		Assert.Equal("12전", TestLobby.Text(record, "Obj_Record_Score/Label_Record_Score_PlayCount"));
		Assert.Equal("14킬", TestLobby.Text(record, "Obj_Record_Score/Label_Record_Score_KillCount"));
	}
}
