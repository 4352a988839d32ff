/*
 * Exercises the game mode screen, the ready screen and the wait room, with TestLobby clicking UI
 * objects by path and EngineLoop advancing time. G3Lobby gives each test its own copy of the
 * server data, which SetData or a file delete changes before Open. It also starts the matching
 * server on a free port that the copy's matchServer.json names. OtherPlayer connects to that port
 * as a second client, writing and reading one JSON object per line. Each GameModeTests instance
 * creates a G3Lobby in a field initializer and disposes it, so servers, data copy and EngineLoop
 * are set up and torn down around every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Text;
using BlackSurvival.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The lobby opened through the title scene against the stand-in game server (on a copy of its data
/// that a test may change) and the stand-in matching server on a free port that the copy names.
/// </summary>
internal sealed class G3Lobby : IDisposable
{
	/// <summary>
	/// Static so that OtherPlayer, which has no lobby reference, can reach the current test's
	/// matching server.
	/// </summary>
	public static int MATCH_PORT;
	/// <summary>
	/// A static initializer runs before the first G3Lobby changes GameServer.DataPath, so this
	/// holds the original path for Dispose to restore.
	/// </summary>
	static readonly string originalData = GameServer.DataPath;
	readonly string data;

	public G3Lobby()
	{
		EngineLoop.Reset();
		// Clearing the cached lobby results makes each Open load the user, characters and task
		// summaries afresh.
		LobbyResult.user = null;
		LobbyResult.charList = null;
		LobbyResult.taskSummaries = null;
		data = Path.Combine(Path.GetTempPath(), "g3data_" + Guid.NewGuid().ToString("N"));
		TestLobby.CopyDir(originalData, data);
		GameServer.DataPath = data;
		MATCH_PORT = TestLobby.FreePort();
		// Written before the matching server starts, so the client is pointed at the free port
		// from its first request.
		SetData("battle/matchServer.json", "{\"cod\":0,\"msg\":\"\",\"rst\":{\"host\":\"127.0.0.1\",\"port\":" + MATCH_PORT + "}}");
		MatchServer.Start(MATCH_PORT, 1.5);
	}

	public void SetData(string route, string json)
	{
		// Only the copy is changed; tests call this before Open so the lobby reads the new answer.
		File.WriteAllText(Path.Combine(data, route), json);
	}

	public void Open()
	{
		TestLobby.Open();
		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
	}

	public void Dispose()
	{
		MatchServer.Stop();
		GameServer.Stop();
		GameServer.DataPath = originalData;
		EngineLoop.Reset();
		// The copy is deleted last, after both servers have stopped using it.
		Directory.Delete(data, true);
	}
}

/// <summary>Another player on the matching server, one JSON object a line.</summary>
internal sealed class OtherPlayer : IDisposable
{
	/// <summary>
	/// Connects as the object is created, so the matching server must already be running.
	/// </summary>
	readonly TcpClient tcp = new TcpClient("127.0.0.1", G3Lobby.MATCH_PORT);
	readonly StreamWriter writer;
	readonly StreamReader reader;

	public OtherPlayer()
	{
		// No byte-order mark and a bare newline keep each written line plain JSON; AutoFlush sends
		// it at once, before Send blocks on the reply.
		writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
		reader = new StreamReader(tcp.GetStream());
	}

	/// <summary>
	/// A second character with userNum 7; the observer test swaps that 7 for 8 to make a third
	/// player.
	/// </summary>
	public const string CHARACTER = "{\"userNum\":7,\"userNickname\":\"친구\",\"characterClass\":1,\"activeCharacterSkinType\":100,\"league\":\"SILVER\"}";

	public string Send(string json)
	{
		writer.WriteLine(json);
		// Blocks until the server answers with one line.
		return reader.ReadLine();
	}

	public string Read()
	{
		return reader.ReadLine();
	}

	/// <summary>The next message of that event, skipping the others.</summary>
	public string ReadEvent(string name)
	{
		string line;
		// Returns null if the connection ends before a matching line arrives.
		while ((line = reader.ReadLine()) != null && !line.Contains("\"event\":\"" + name + "\""))
		{
		}
		return line;
	}

	public void Dispose()
	{
		tcp.Close();
	}
}

public class GameModeTests : IDisposable
{
	/// <summary>
	/// Slots are numbered from 1, so loop index i reads slot i + 1.
	/// </summary>
	const string CARD = "Scroll_Select_GameMode/Grid_Select_GameMode/Obj_Select_GameMode_{0}";
	const string OWNER = "Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner/";
	/// <summary>
	/// xUnit builds a new instance per test, so each test gets a fresh G3Lobby, released in
	/// Dispose.
	/// </summary>
	readonly G3Lobby lobby = new G3Lobby();

	public void Dispose()
	{
		lobby.Dispose();
	}

	static Lobby_Tab_GameMode GameMode { get { return Lobby_Tab_GameMode.Instance; } }
	static Lobby_Ready_Duel Ready { get { return Lobby_Ready_Duel.Instance; } }
	static Lobby_WaitRoom WaitRoom { get { return Lobby_WaitRoom.Instance; } }

	static string[] CardNames()
	{
		string[] names = new string[3];
		for (int i = 0; i < 3; i++) names[i] = TestLobby.Text(GameMode, string.Format(CARD, i + 1) + "/Label_GameMode_Name");
		return names;
	}

	static void OpenCard(int card)
	{
		TestLobby.Click("Panel_Main/Btn_Main_GameMode");
		TestLobby.Click(GameMode, string.Format(CARD, card) + "/Btn_GameMode_Frame");
		// A second of running time lets the ready screen finish opening.
		EngineLoop.RunSeconds(1f);
	}

	static void OpenPracticeCard(int card)
	{
		TestLobby.Click("Panel_Main/Btn_Main_GameMode");
		// The tutorial button switches the cards to the practice modes before one is clicked.
		TestLobby.Click(GameMode, "Btn_GameMode_TUTORIAL");
		TestLobby.Click(GameMode, string.Format(CARD, card) + "/Btn_GameMode_Frame");
		EngineLoop.RunSeconds(1f);
	}

	static List<string> Players()
	{
		// Nicknames in join-list order.
		return WaitRoom.joinUserList.ConvertAll(x => x.userNickname);
	}

	/// <summary>The user's own players' room, which another player has joined.</summary>
	static OtherPlayer OwnRoomWithAFriend()
	{
		OpenCard(3);
		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnCreateRoom");
		// The popup after creating a private room is answered yes.
		TestLobby.ClickPopup(true);
		OtherPlayer other = new OtherPlayer();
		// The friend joins with the key the client received for its new room; the caller owns and
		// disposes the returned player.
		other.Send("{\"cmd\":\"join\",\"roomKey\":\"" + GlobalData.secretRoomKey + "\",\"character\":" + OtherPlayer.CHARACTER + "}");
		TestLobby.RunUntil(() => WaitRoom.joinUserList.Count == 2);
		return other;
	}

	[Fact]
	public void GameModeScreenShowsVersusThenPracticeModesAndCloses()
	{
		lobby.Open();
		TestLobby.Click("Panel_Main/Btn_Main_GameMode");

		Assert.True(GameMode.gameObject.activeSelf);
		Assert.Equal(new[] { "일반 대전", "랭크 대전", "비공개 대전" }, CardNames());
		TestLobby.Click(GameMode, "Btn_GameMode_TUTORIAL");
		// The practice tab fills LobbyResult.taskSummaries, which G3Lobby cleared at setup.
		Assert.NotNull(LobbyResult.taskSummaries);
		Assert.Equal(new[] { "튜토리얼", "제작 연습", "싱글 대전" }, CardNames());
		TestLobby.Click(GameMode, "Btn_GameMode_Close");
		// Closing takes time, so a second passes before the screen is checked.
		EngineLoop.RunSeconds(1f);
		Assert.False(GameMode.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(true, false, false)]
	public void ModeCardOpensTheReadyScreenOnlyOutsideMaintenance(bool serverCheck, bool beforeServerCheck, bool opens)
	{
		// Maintenance on with no prior warning: the card must not open the ready screen, and the
		// popup shows the check window's start and end.
		lobby.SetData("serverCheckTime.json", "{\"cod\":0,\"msg\":\"\",\"rst\":{\"serverCheck\":" + serverCheck.ToString().ToLower()
			+ ",\"beforeServerCheck\":" + beforeServerCheck.ToString().ToLower() + ",\"startDtm\":\"2024-01-01T04:00:00\",\"endDtm\":\"2024-01-01T06:00:00\"}}");
		lobby.Open();

		OpenCard(1);

		Assert.Equal(opens, Ready.gameObject.activeSelf);
		Assert.Equal(opens ? null : "01/01 04:00 ~ 01/01 06:00", TestLobby.PopupText());
	}

	[Fact]
	public void NormalMatchingWithADifficultyQueuesThenCountsDownIntoTheMatch()
	{
		lobby.Open();
		OpenCard(1);

		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnStartDifiicultyLeft");

		// The left difficulty button picks Beginner for the loaded user and starts queueing at
		// once.
		Assert.Equal(NormalModeDifficulty.Beginner, Ready.startbuttons.GetSelectedNormalMode);
		Assert.Equal(WaitRoomStatus.WAIT, WaitRoom.Wait_Room_Status);
		Assert.StartsWith("일반 대전을 찾고 있습니다.", TestLobby.Text(WaitRoom, "Label_WaitRoom_Status_Desc"));
		// Once the countdown starts, a second fills the room to ten with the user first; twelve
		// more seconds end the countdown and load the match scene.
		TestLobby.RunUntil(() => WaitRoom.Wait_Room_Status == WaitRoomStatus.COUNT_DOWN);
		EngineLoop.RunSeconds(1f);
		Assert.Equal(10, WaitRoom.joinUserList.Count);
		Assert.Equal("테스터", Players()[0]);
		EngineLoop.RunSeconds(12f);
		Assert.Equal("Ingame", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(0, 24, true)]
	[InlineData(0, 0, false)]
	public void RankMatchingQueuesOnlyInsideTheEntryHours(int startHour, int endHour, bool queues)
	{
		// Hours 0 to 24 cover the whole day; 0 to 0 cover none, so the second case is refused with
		// the hours popup.
		lobby.SetData("battle/enterable.json", "{\"cod\":0,\"msg\":\"\",\"rst\":{\"timeRange\":{\"startHour\":" + startHour + ",\"endHour\":" + endHour + "}}}");
		lobby.Open();
		// Set after Open so the rank card is not locked, as it is for the loaded user in
		// RankCardIsLockedInAHerbivoreLeague.
		LobbyResult.user.league = League.MASTER3;
		OpenCard(2);

		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnStart");

		Assert.Equal(queues, WaitRoom.gameObject.activeSelf);
		Assert.Equal(queues ? null : "0시부터 0시까지 입장할 수 있습니다.", TestLobby.PopupText());
	}

	[Fact]
	public void ADeadCharacterStartsNoNormalMatch()
	{
		lobby.Open();
		OpenCard(1);
		// A time ten minutes ahead makes the character count as dead for normal matches.
		LobbyResult.enterCharToNormalStatusTime = DateTime.Now.AddMinutes(10);

		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnStartDifiicultyLeft");

		Assert.StartsWith("사망 상태인 캐릭터는", TestLobby.PopupText());
		Assert.NotEqual(WaitRoomStatus.WAIT, WaitRoom.Wait_Room_Status);
	}

	[Fact]
	public void AFailedEntryHoursRequestCallsNothingBack()
	{
		// Without this file the entry-hours request fails.
		File.Delete(Path.Combine(GameServer.DataPath, "battle/enterable.json"));
		lobby.Open();
		TestLobby.Click("Panel_Main/Btn_Main_GameMode");
		bool called = false;

		// Called directly on card 1; the failed request must raise no exception and must not call
		// the callback.
		GameMode.transform.Find(string.Format(CARD, 1)).GetComponent<Lobby_Content_GameMode>().CheckEnterableBetaMode(time => called = true, false);
		EngineLoop.RunUntilIdle();

		Assert.Empty(EngineLoop.Exceptions);
		Assert.False(called);
	}

	[Fact]
	public void RankCardIsLockedInAHerbivoreLeague()
	{
		lobby.Open();
		// With the league loaded from the server data, the rank card refuses to open and shows the
		// league popup.
		OpenCard(2);

		Assert.False(Ready.gameObject.activeSelf);
		Assert.Equal("육식리그만 진입 가능합니다", TestLobby.PopupText());
	}

	[Theory]
	[InlineData("방", "최소 1글자 이상의 숫자 코드가 필요합니다.")]
	[InlineData("0", "방을 찾을 수 없습니다.")]
	[InlineData("123", "방을 찾을 수 없습니다.")]
	public void AWrongRoomKeyIsRefused(string key, string message)
	{
		lobby.Open();
		OpenCard(3);

		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnStart");
		// The key goes straight into the popup's input before confirming. A non-digit key fails
		// the format check, while "0" and "123" are well formed but match no room.
		PopUpControl.inst.transform.Find("Panel_PopUp/Input_PopUp").GetComponent<UIInput>().value = key;
		TestLobby.ClickPopup(true);

		Assert.Equal(message, TestLobby.PopupText());
		Assert.False(WaitRoom.gameObject.activeSelf);
	}

	[Fact]
	public void JoiningAnotherUsersRoomByItsKeyShowsItsPlayers()
	{
		lobby.Open();
		using (OtherPlayer other = new OtherPlayer())
		{
			// The other player creates a private room, and the key comes back in its reply.
			string created = other.Send("{\"cmd\":\"create\",\"mode\":\"HIDDEN\",\"observer\":false,\"character\":" + OtherPlayer.CHARACTER + "}");
			string key = Newtonsoft.Json.Linq.JObject.Parse(created)["roomKey"].ToString();
			OpenCard(3);

			TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnStart");
			PopUpControl.inst.transform.Find("Panel_PopUp/Input_PopUp").GetComponent<UIInput>().value = key;
			TestLobby.ClickPopup(true);

			// The creator stays first in the list; the user is not the owner, so the owner
			// controls stay hidden.
			Assert.Equal(new List<string> { "친구", "테스터" }, Players());
			Assert.Equal("방 코드 : " + key, TestLobby.Text(WaitRoom, "Obj_WaitRoom_Hidden/Obj_Hidden_Room_Title/Label_WaitRoom_Hidden_Option"));
			Assert.False(WaitRoom.transform.Find("Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner").gameObject.activeSelf);
			// The creator's connection hears about the join, which names userNum 1001.
			Assert.Contains("\"userNum\":1001", other.Read());
		}
	}

	[Fact]
	public void AnAIRoomTakesBotsAndStartsIntoTheMatch()
	{
		lobby.Open();
		OpenPracticeCard(3);

		// In practice mode the create button opens an AI room with no key, which the title shows
		// as "-".
		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnCreateRoom");
		Assert.Equal("방 코드 : -", TestLobby.Text(WaitRoom, "Obj_WaitRoom_Hidden/Obj_Hidden_Room_Title/Label_WaitRoom_Hidden_Option"));
		TestLobby.Click(WaitRoom, OWNER + "Obj_WaitRoom_Hidden_Owner_AI/Btn_WaitRoom_Hidden_Owner_AI");
		Assert.Equal(new List<string> { "테스터", "AI 1" }, Players());
		// The bot's grade row has five marks, of which the first is lit and the second is not.
		Transform grade = WaitRoom.transform.Find("Obj_WaitRoom_JoinUser_List/Obj_WaitRoom_JoinUser_2/Obj_WaitRoom_JoinUser_Grade");
		Assert.Equal(5, grade.childCount);
		Assert.Equal(new[] { true, false }, new[] { grade.GetChild(0).gameObject.activeSelf, grade.GetChild(1).gameObject.activeSelf });
		TestLobby.Click(WaitRoom, OWNER + "Obj_WaitRoom_Hidden_Owner_Start/Btn_WaitRoom_Hidden_Owner_Start");

		Assert.Equal(WaitRoomStatus.COUNT_DOWN, WaitRoom.Wait_Room_Status);
		// Four seconds cover the countdown into the match scene.
		EngineLoop.RunSeconds(4f);
		Assert.Equal("Ingame", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AMemberLeavingAfterTheStartAddsNothingToTheMatchScene()
	{
		lobby.Open();
		using (OtherPlayer other = OwnRoomWithAFriend())
		{
			TestLobby.Click(WaitRoom, OWNER + "Obj_WaitRoom_Hidden_Owner_Start/Btn_WaitRoom_Hidden_Owner_Start");
			EngineLoop.RunSeconds(4f);
			Assert.Equal("Ingame", SceneManager.GetActiveScene().name);
			// Waits for the ready event so that the leave comes after the start.
			other.ReadEvent("ready");
			Assert.Equal("{\"event\":\"bye\",\"reply\":true}", other.Send("{\"cmd\":\"leave\"}"));
		}
		// The host's answer comes after the "left" the server sent it first.
		Ingame_Socket.Instance.LeftRoom(true);
		TestLobby.RunUntil(() => Ingame_Socket.Instance == null);

		// Handling the leave must not bring back any root object named for the wait room.
		Assert.DoesNotContain(EngineLoop.Roots, root => root.name.Contains("WaitRoom"));
	}

	[Fact]
	public void PrivateRoomOwnerSeesJoinsBansChatsAndLeaves()
	{
		lobby.Open();
		using (OtherPlayer other = OwnRoomWithAFriend())
		{
			Assert.Equal("친구", TestLobby.Text(WaitRoom, "Obj_WaitRoom_JoinUser_List/Obj_WaitRoom_JoinUser_2/Label_WaitRoom_JoinUser_Name"));

			// Clicking the friend's slot and confirming bans them: their connection gets the
			// banned event and the list drops to the user.
			TestLobby.Click(WaitRoom, "Obj_WaitRoom_JoinUser_List/Obj_WaitRoom_JoinUser_2");
			TestLobby.ClickPopup(true);
			Assert.Equal("{\"event\":\"banned\"}", other.Read());
			Assert.Equal(new List<string> { "테스터" }, Players());
		}

		// After the friend's connection closes, the owner opens chat and then leaves through a
		// confirmed close, which returns to the ready screen and drops the socket.
		TestLobby.Click(WaitRoom, "Obj_WaitRoom_Hidden/Obj_WaitRoom_Chat/Btn_WaitRoom_Chat");
		Assert.True(Lobby_Chatting.Instance.gameObject.activeSelf);
		EngineLoop.RunSeconds(2f);
		TestLobby.Click(WaitRoom, "Btn_WaitRoom_Close");
		TestLobby.ClickPopup(true);
		EngineLoop.RunSeconds(1f);
		Assert.False(WaitRoom.gameObject.activeSelf);
		Assert.True(Ready.gameObject.activeSelf);
		Assert.True(Ingame_Socket.Instance == null);
	}

	[Fact]
	public void ObserverRoomShowsItsOwnerAsObserverAndStartsTheObserverScene()
	{
		lobby.Open();
		OpenCard(3);
		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnCreateRoom");
		// The first popup is declined and the second confirmed; with those answers the owner
		// appears in the observer slot, and the two joined players fill the list.
		TestLobby.ClickPopup(false);
		TestLobby.ClickPopup(true);
		using (OtherPlayer other = new OtherPlayer())
		using (OtherPlayer second = new OtherPlayer())
		{
			other.Send("{\"cmd\":\"join\",\"roomKey\":\"" + GlobalData.secretRoomKey + "\",\"character\":" + OtherPlayer.CHARACTER + "}");
			// The only 7 in the character is its userNum, so the swap gives a second, distinct
			// player numbered 8.
			second.Send("{\"cmd\":\"join\",\"roomKey\":\"" + GlobalData.secretRoomKey + "\",\"character\":" + OtherPlayer.CHARACTER.Replace("7", "8") + "}");
			TestLobby.RunUntil(() => WaitRoom.joinUserList.Count == 2);

			Assert.Equal("테스터", TestLobby.Text(WaitRoom, "Obj_WaitRoom_JoinUser_List/Obj_Hidden_Room_Observer/Hidden_Room_Observer_Name"));
			TestLobby.Click(WaitRoom, OWNER + "Obj_WaitRoom_Hidden_Owner_Start/Btn_WaitRoom_Hidden_Owner_Start");
			// The joined player hears the start with wasStarted true, and four seconds later the
			// scene is Observer.
			Assert.Equal("{\"event\":\"ready\",\"wasStarted\":true}", other.ReadEvent("ready"));
		}
		EngineLoop.RunSeconds(4f);
		Assert.Equal("Observer", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void WaitingInTheLobbyClosesTheRoomUntilTheMatchIsFound()
	{
		lobby.Open();
		OpenCard(1);
		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnStartDifiicultyLeft");
		EngineLoop.RunSeconds(2f);

		// The waiting button hides the room while the queue continues; when the match is found,
		// the room returns in countdown and waiting ends.
		TestLobby.Click(WaitRoom, "Obj_WaitRoom_Rank/Btn_WaitRoom_Waiting");
		EngineLoop.RunSeconds(1f);

		Assert.True(Lobby_WaitingMatch.Instance.IsWaiting());
		Assert.False(WaitRoom.gameObject.activeSelf);
		TestLobby.RunUntil(() => WaitRoom.gameObject.activeSelf && WaitRoom.Wait_Room_Status == WaitRoomStatus.COUNT_DOWN);
		Assert.False(Lobby_WaitingMatch.Instance.IsWaiting());
	}

	[Theory]
	[InlineData(League.BRONZE, "초보 시작", "입문 시작")]
	[InlineData(League.MASTER1, "숙련 시작", null)]
	public void NormalDifficultiesFollowTheLeague(League league, string right, string left)
	{
		lobby.Open();
		// Changed after Open and before the card reads it.
		LobbyResult.user.league = league;

		OpenCard(1);

		// BRONZE gets both difficulty buttons; MASTER1 gets only the right one, with the left
		// hidden.
		Assert.Equal(right, TestLobby.Text(Ready, "Obj_Ready_Duel_StartButton/labelDifficultyTitleRight"));
		Assert.Equal(left != null, Ready.startbuttons.btnStartDifiicultyLeft.activeSelf);
		if (left != null) Assert.Equal(left, TestLobby.Text(Ready, "Obj_Ready_Duel_StartButton/labelDifficultyTitleLeft"));
	}

	[Theory]
	[InlineData(League.SILVER, "무료", "무료")]
	[InlineData(League.MASTER5, "500", "20")]
	public void ReadyItemsAreFreeInHerbivoreLeagues(League league, string lunchBoxPrice, string supplyBoxPrice)
	{
		lobby.Open();
		LobbyResult.user.league = league;

		// Herbivore leagues use the normal card because the rank card is locked for them; MASTER5
		// uses the rank card. The boxes are free for SILVER and cost 500 and 20 for MASTER5.
		OpenCard(league.IsHerbivoreLeague() ? 1 : 2);

		Assert.Equal(lunchBoxPrice, TestLobby.Text(Ready, "Obj_Ready_Duel_ItemBox_1/Label_Ready_Duel_ItemBox_Price"));
		Assert.Equal(supplyBoxPrice, TestLobby.Text(Ready, "Obj_Ready_Duel_ItemBox_2/Label_Ready_Duel_ItemBox_Price"));
	}

	/// <summary>
	/// The offensive supply box (gems) taken into an AI room: selecting it shows the count after one
	/// use (bonus first); the count-down buys one when none is left, then uses one (bonus first).
	/// </summary>
	[Theory]
	[InlineData(3, 2, "보너스 1", "보유 3", 3, 1, 150)]
	[InlineData(3, 0, "", "보유 2", 2, 0, 150)]
	[InlineData(0, 0, "", null, 0, 0, 130)]
	public void SelectedReadyItemIsShownUsedOnceAndUsedAtTheCountDown(int have, int bonus, string bonusText, string haveText, int haveAfter, int bonusAfter, int gemAfter)
	{
		lobby.Open();
		User user = LobbyResult.user;
		user.league = League.MASTER5;
		// Owned and bonus boxes are set with their total kept equal to the sum, plus 150 gems.
		user.offensiveSupplyBox = have;
		user.vipOffensiveSupplyBox = bonus;
		user.totalOffensiveSupplyBox = have + bonus;
		user.gem = 150;
		OpenPracticeCard(3);

		// Case 3/2: the labels show one bonus left and three owned, and the count-down uses a
		// bonus box, leaving 3 and 1 with gems untouched. Case 3/0: two owned is shown, and three
		// becomes two. Case 0/0: one box is bought for 20 gems, the MASTER5 price from the price
		// test, and used, so 150 becomes 130 and both counts stay 0.
		TestLobby.Click(Ready, "Obj_Ready_Duel_ItemBox_2/Toggle_Ready_Duel_ItemBox");
		Assert.Equal(bonusText, TestLobby.Text(Ready, "Obj_Ready_Duel_ItemBox_2/Label_Ready_Duel_ItemBox_HaveCount_Bonus"));
		if (haveText != null) Assert.Equal(haveText, TestLobby.Text(Ready, "Obj_Ready_Duel_ItemBox_2/Label_Ready_Duel_ItemBox_HaveCount"));
		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnCreateRoom");
		TestLobby.Click(WaitRoom, OWNER + "Obj_WaitRoom_Hidden_Owner_AI/Btn_WaitRoom_Hidden_Owner_AI");
		TestLobby.Click(WaitRoom, OWNER + "Obj_WaitRoom_Hidden_Owner_Start/Btn_WaitRoom_Hidden_Owner_Start");

		// The selected box is the only product recorded for the match.
		Assert.Equal(new List<string> { "SBGM001" }, LobbyResult.selectedReadyProductItemList);
		Assert.Equal(haveAfter, user.offensiveSupplyBox);
		Assert.Equal(bonusAfter, user.vipOffensiveSupplyBox);
		Assert.Equal(haveAfter + bonusAfter, user.totalOffensiveSupplyBox);
		Assert.Equal(gemAfter, user.gem);
	}

	[Theory]
	[InlineData(WaitRoomStatus.WAIT, true)]
	[InlineData(WaitRoomStatus.EXIT_BAN, false)]
	public void LeavingTheRoomIsRefusedOnceTheStartIsNear(WaitRoomStatus status, bool leaves)
	{
		lobby.Open();
		OpenCard(3);
		TestLobby.Click(Ready, "Obj_Ready_Duel_StartButton/btnCreateRoom");
		TestLobby.ClickPopup(true);
		// The status is forced directly: WAIT lets the owner leave, while EXIT_BAN keeps the room
		// open and shows the popup.
		WaitRoom.Wait_Room_Status = status;

		WaitRoom.OnClickLeftRoom();
		EngineLoop.RunSeconds(1f);

		Assert.Equal(leaves, !WaitRoom.gameObject.activeSelf);
		Assert.Equal(leaves ? null : "곧 게임이 시작됩니다.", TestLobby.PopupText());
	}
}
