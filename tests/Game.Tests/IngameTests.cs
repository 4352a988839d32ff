/*
 * Drives the Ingame and Observer scenes through EngineLoop and checks what their UI shows as the
 * battle's timeline plays out, then checks the result screen, the skill rules and the keyboard
 * cursor controllers on their own. The constructor sets the static lobby and game state, and
 * Dispose stops the game server and resets the loop. StartScene picks a free port, optionally
 * starts the server on it, points the loop and the API at it, then loads and settles the scene.
 * Get, Text, Click, Press and CursorAt read and drive the scene by slash-separated object paths
 * under the loaded roots. Get returns null for a missing part, so Text and Click then throw.
 */
using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The Ingame and Observer scenes loaded straight through the engine (GameModeTests starts them from
/// the wait room), with the stand-in game server's battle (data/battle/events.json): loading at
/// 0.4/1.4/1.8 s, logs 2.2/2.6/3.6/8.2/8.4/8.6, a player met 3.2-5.6 (trap 4.2, kill 5.2), a monster met
/// 6.2-7.6 (kill 7.2), the result at 9.2 (MASTER4 to MASTER3). The clock starts when the battle has
/// arrived; RunUntilIdle leaves it at about 1 s.
/// </summary>
public class IngameTests : IDisposable
{
	/// <summary>
	/// Sets the static state every test expects: a MASTER4 user named "tester", no placement, a
	/// zero carnivorous ten-play count, and ranked, non-scenario play. The result test reads the
	/// nickname from here, and ResultDecidesRankUpOrDown overrides the mode and placement.
	/// </summary>
	public IngameTests()
	{
		EngineLoop.Reset();
		LobbyResult.user = new User { nickname = "tester", league = League.MASTER4 };
		LobbyResult.isAssigningLeague = false;
		LobbyResult.carnivorousTenPlay = 0;
		GlobalData.IsScenarioMode = false;
		GlobalData.playMode = PlayMode.RANK;
	}

	public void Dispose()
	{
		// Undoes StartScene so the next test starts from a reset loop; this also runs for tests
		// that started no server.
		GameServer.Stop();
		EngineLoop.Reset();
	}

	static void StartScene(string scene, bool withServer = true)
	{
		// With withServer false the URL still points at this port, though no server is started on
		// it.
		int port = TestLobby.FreePort();
		if (withServer)
			GameServer.Start(port);
		EngineLoop.ServerUrl = $"http://127.0.0.1:{port}/";
		ApiConstants.url = EngineLoop.ServerUrl;
		EngineLoop.LoadScene(scene);
		// One Step runs the loaded scene's first frame and RunUntilIdle settles it; the timed
		// tests below add their RunSeconds to the clock this leaves.
		EngineLoop.Step();
		EngineLoop.RunUntilIdle();
	}

	/// <summary>The object at the path from a root, null if any part is missing (nothing is created).</summary>
	static GameObject Get(string path)
	{
		// The first name picks a loaded root by name, and each later name picks a direct child of
		// the object before it.
		string[] names = path.Split('/');
		Transform t = EngineLoop.Roots.Find(r => r.name == names[0])?.transform;
		for (int i = 1; i < names.Length && t != null; i++)
		{
			Transform next = null;
			for (int c = 0; c < t.childCount; c++)
				if (t.GetChild(c).name == names[i]) next = t.GetChild(c);
			// A missing part makes t null, which ends the loop and makes the method return null.
			t = next;
		}
		return t?.gameObject;
	}

	/// <summary>
	/// Throws if the path is missing or has no UILabel, so a wrong path fails the test at this
	/// call.
	/// </summary>
	static string Text(string path) { return Get(path).GetComponent<UILabel>().text; }

	static void Press(params string[] keys)
	{
		foreach (string key in keys)
		{
			// Enum.Parse maps a name such as "RightArrow" to its KeyCode and throws on an unknown
			// name; the next key is pressed only after two frames have run.
			EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), key));
			EngineLoop.RunFrames(2);
		}
	}

	static void Click(string path)
	{
		// SendMessage calls OnClick on the object's components as a tap would, and one frame runs
		// after it.
		Get(path).SendMessage("OnClick");
		EngineLoop.RunFrames(1);
	}

	/// <summary>Names from below the given root down to the object the cursor stands on.</summary>
	static string CursorAt(string root)
	{
		Transform cursor = null;
		// Inactive objects are searched too, but only a Cursor that is itself active counts; if
		// several are active, the last in traversal order wins.
		foreach (Transform t in Get(root).GetComponentsInChildren<Transform>(true))
			if (t.name == "Cursor" && t.gameObject.activeSelf) cursor = t;
		// Null means no cursor shows under this root.
		if (cursor == null) return null;
		string path = "";
		// Walks up from the cursor's parent to the object named like the root's last part, adding
		// each name in front; a cursor right under that object gives "". Example: Cursor under BG
		// under Box_02 under Remember_Box_Grid gives "Remember_Box_Grid/Box_02/BG".
		for (Transform t = cursor.parent; t.name != root.Substring(root.LastIndexOf('/') + 1); t = t.parent)
			path = "/" + t.name + path;
		return path.TrimStart('/');
	}

	// ---- jobs, through the scenes ----

	[Fact]
	public void LoadingScreenShowsTheProgressUntilTheBattleHasLoaded()
	{
		StartScene("Ingame");
		// At about 1 s only the 0.4 s loading step has come, so the bar reads 30% and the spinner
		// still turns.
		Assert.Equal("30%", Text("Ingame/IngameLoading/backShade/Progress"));
		Assert.True(Get("Ingame/IngameLoading/spinner").activeSelf);

		EngineLoop.RunSeconds(0.6f);
		// The clock is now near 1.6 s, past the 1.4 s step.
		Assert.Equal("70%", Text("Ingame/IngameLoading/backShade/Progress"));

		EngineLoop.RunSeconds(0.4f);
		// Near 2.0 s the 1.8 s step has passed and the loading screen has hidden.
		Assert.False(Get("Ingame/IngameLoading").activeSelf);
	}

	[Fact]
	public void ActionLogShowsTheBattlesLinesInOrder()
	{
		StartScene("Ingame");
		// Near 4 s the logs from 2.2, 2.6 and 3.6 s have come in.
		EngineLoop.RunSeconds(3f);

		Transform log = Get("Ingame/ActionLog").transform;
		Assert.Equal(3, log.childCount);
		Assert.Equal("Moved to the forest.", log.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal("Found a branch.", log.GetChild(1).GetComponent<UILabel>().text);
		// The third line is a macro line: its own label is empty, and its text and emoji sit on
		// its Macro child.
		Assert.Equal("", log.GetChild(2).GetComponent<UILabel>().text);
		Assert.Equal("Hunter", log.GetChild(2).Find("Macro").GetComponent<UILabel>().text);
		Assert.Equal("Emoji_Angry", log.GetChild(2).Find("Macro/Sprite").GetComponent<UISprite>().spriteName);

		// Past five lines the oldest goes back to its pool.
		EngineLoop.RunSeconds(5f);
		// Near 9 s all six logs have come, so "Moved to the forest." has left and "Found a
		// branch." leads.
		Assert.Equal(5, log.childCount);
		Assert.Equal("Found a branch.", log.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal("The battle is over.", log.GetChild(4).GetComponent<UILabel>().text);
	}

	[Fact]
	public void ObserverSeesTheEnemyMetComeAndGo()
	{
		StartScene("Observer");
		// Near 3.7 s the player met at 3.2 s is shown at 60% health, on the left at x = -200.
		EngineLoop.RunSeconds(2.7f);
		Assert.True(Get("Observer/Observer_EnemyUI").activeSelf);
		Assert.Equal("Hunter", Text("Observer/Observer_EnemyUI/enemy_name"));
		Assert.Equal("Lv.7", Text("Observer/Observer_EnemyUI/enemy_lv"));
		Assert.Equal(0.6f, Get("Observer/Observer_EnemyUI/enemy_healthBar").GetComponent<UIProgressBar>().value, 3);
		Assert.Equal(-200f, Get("Observer/Observer_EnemyUI/enemy").transform.localPosition.x, 1);

		EngineLoop.RunSeconds(2.3f);
		// Near 6.0 s the player has left (5.6 s) and the monster (6.2 s) has not yet come.
		Assert.False(Get("Observer/Observer_EnemyUI").activeSelf);

		EngineLoop.RunSeconds(0.5f);
		// Near 6.5 s the monster is shown, without a weapon mark.
		Assert.Equal("Wild dog", Text("Observer/Observer_EnemyUI/enemy_name"));
		Assert.Equal("Lv.4", Text("Observer/Observer_EnemyUI/enemy_lv"));
		Assert.False(Get("Observer/Observer_EnemyUI/enemy_weaponMark").activeSelf);
	}

	[Fact]
	public void DoorOpensAsTheSceneStarts()
	{
		StartScene("Ingame");
		// Checked right after loading with no time run, so the door must already be open as the
		// scene starts.
		Assert.Equal("open", Get("Ingame/Door/animator").GetComponent<Animator>().currentState);
	}

	[Fact]
	public void KeysMoveTheCursorOverTheRememberBoxStanceAndRestNodes()
	{
		StartScene("Ingame");
		// Opening the box shows no cursor until the first key. The first RightArrow places it on
		// Box_01 and the second moves it to Box_02.
		Click("Ingame/Hud/Btn_RememberBox");
		Assert.Null(CursorAt("Ingame/Ingame_RememberBox"));
		Press("RightArrow", "RightArrow");
		Assert.Equal("Remember_Box_Grid/Box_02/BG", CursorAt("Ingame/Ingame_RememberBox"));

		Click("Ingame/Hud/Btn_Stance");
		Press("RightArrow", "DownArrow");
		// An empty path means the Stance cursor sits directly under Ingame_Stance.
		Assert.Equal("", CursorAt("Ingame/Ingame_Stance"));

		Click("Ingame/Hud/Btn_Rest");
		Press("LeftArrow");
		Assert.Equal("", CursorAt("Ingame/Ingame_Rest"));
		// Opening Rest leaves Stance without an active cursor.
		Assert.Null(CursorAt("Ingame/Ingame_Stance"));
	}

	[Fact]
	public void ResultShowsTheRewardsAndTheRankUp()
	{
		StartScene("Ingame");
		// Near 13 s, well past the 9.2 s result, the screen shows the win and the server's move
		// from MASTER4 to MASTER3 as a rank up.
		EngineLoop.RunSeconds(12f);

		Assert.True(Get("Ingame/Ingame_Result").activeSelf);
		Assert.Equal("승리", Text("Ingame/Ingame_Result/resultTitle"));
		Assert.Equal("랭크 대전", Text("Ingame/Ingame_Result/left/gameMode"));
		Assert.Equal("tester", Text("Ingame/Ingame_Result/left/nickName"));
		Assert.Equal("10", Text("Ingame/Ingame_Result/left/table/Entry_0/desc"));
		Assert.Equal("실험포인트", Text("Ingame/Ingame_Result/left/table/Entry_3/title"));
		Assert.Equal("70 (35.0%)", Text("Ingame/Ingame_Result/left/table/Entry_4/desc"));
		Assert.Equal("랭킹 포인트", Text("Ingame/Ingame_Result/right/Entry_0/title"));
		Assert.Equal("150", Text("Ingame/Ingame_Result/right/Entry_1/desc"));
		Assert.Equal("120", Text("Ingame/Ingame_Result/right/Entry_2/desc"));
		Assert.Equal("35", Text("Ingame/Ingame_Result/right/Entry_7/desc"));
		Assert.True(Get("Ingame/Ingame_Result/rankUp").activeSelf);
		Assert.False(Get("Ingame/Ingame_Result/rankDown").activeSelf);
		Assert.True(GlobalData.isGameWin);
	}

	[Fact]
	public void ObserverSeesTheTrapAndKillEffects()
	{
		StartScene("Observer");
		Assert.False(Get("Observer/Observer_Effect/Attack_Trap").activeSelf);

		EngineLoop.RunSeconds(3.9f);
		Assert.True(Get("Observer/Observer_Effect/Attack_Trap").activeSelf);
		Assert.Equal("12", Text("Observer/DamageEffect/damageLabel"));
		Assert.Equal(Color.red, Get("Observer/DamageEffect/damageLabel").GetComponent<UILabel>().color);
		Assert.True(Get("Observer/DamageEffect/damageLabel").activeSelf);

		EngineLoop.RunSeconds(1f);
		Assert.False(Get("Observer/Observer_Effect/Attack_Trap").activeSelf);
		Assert.False(Get("Observer/DamageEffect/damageLabel").activeSelf);
		Assert.Equal("Number_1", Get("Observer/Observer_EnemyUI/kill_count").GetComponent<UISprite>().spriteName);
		Assert.Equal("Kill", Get("Observer/Observer_EnemyUI/kill_effect").GetComponent<Animator>().currentState);

		EngineLoop.RunSeconds(1.5f);
		Assert.False(Get("Observer/Observer_EnemyUI/kill_count").activeSelf);
	}

	[Fact]
	public void ResultsLobbyButtonGoesBackToTheLobby()
	{
		StartScene("Ingame");
		// Near 10 s the result from 9.2 s is up. Its lobby button loads the Lobby scene.
		EngineLoop.RunSeconds(9f);
		Click("Ingame/Ingame_Result/Btn_Lobby");

		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
		// The == is Unity's overloaded operator, which also counts a destroyed object as null;
		// Assert.Null would compare the bare reference.
		Assert.True(Ingame.inst == null);
	}

	// ---- rules ----

	[Theory]
	[InlineData("base", "monster", true)]
	[InlineData("combat", "none", true)]
	[InlineData("combat", "player", true)]
	[InlineData("combat", "monster", false)]
	[InlineData("curse", "player", true)]
	[InlineData("curse", "monster", false)]
	[InlineData("unknown", "player", false)]
	public void SkillContextFiresOnlyAgainstTheTargetsItsRuleAllows(string context, string target, bool enabled)
	{
		// The "unknown" case builds its data from (Specialty)(-1) in place of BLOOD_CARNIVAL and
		// uses the combat context.
		CharacterSpecialtyData data = new CharacterSpecialtyData(context == "unknown" ? (Specialty)(-1) : Specialty.BLOOD_CARNIVAL);
		CharacterSkillContext skill =
			context == "base" ? new CharacterSkillContext(data) :
			context == "curse" ? new CharacterSkillContext_CursePlayer(data) :
			(CharacterSkillContext)new CharacterSkillContext_CombatOnlyPlayer(data);
		// A null info means no target. By the cases, the base context allows a monster; the
		// combat-only one allows no target or a player but not a monster; the curse one allows a
		// player but not a monster; the unknown specialty allows nothing.
		BattleUserInfo info = target == "none" ? null : new BattleUserInfo { isMonster = target == "monster" };

		Assert.Equal(enabled, skill.CheckEnable(info));
	}

	/// <summary>
	/// Fixed rewards for driving the result screen by hand. Gold is 150 in all with 20 boost, 10
	/// league and 15 higher-battle bonus, so 150 - 20 - 10 - 15 = 105 base. Experience ends at 40 +
	/// 30 = 70 of 200, 35.0%, whatever boostExp is.
	/// </summary>
	static BattleResult Result(League before, League after, int tenCount = 0)
	{
		return new BattleResult
		{
			playerCount = 10, gainedGold = 150, boostBonusGold = 20, leagueBonusGold = 10, normalBattleBonusGold = 15,
			bearpoint = 50, boostBonusBearpoint = 10, diaryBonusBearpoint = 5, beforeExp = 40, gainedExp = 30,
			boostExp = 10, maxExp = 200, beforeLeague = before, afterLeague = after, carnivBattleTenCount = tenCount,
		};
	}

	[Theory]
	[InlineData(League.MASTER3, League.MASTER4, false, 0, PlayMode.RANK, false, true, "Common_League_MASTER")]
	[InlineData(League.GOLD, League.GOLD, false, 0, PlayMode.NORMAL, false, false, "Common_League_GOLD")]
	[InlineData(League.GOLD, League.GOLD, false, 10, PlayMode.RANK, true, false, "Common_League_NONE")]
	[InlineData(League.GOLD, League.GOLD, false, 10, PlayMode.NORMAL, false, false, "Common_League_GOLD")]
	[InlineData(League.MASTER4, League.MASTER5, true, 0, PlayMode.RANK, false, false, "Common_League_NONE")]
	public void ResultDecidesRankUpOrDown(League before, League after, bool assigning, int tenCount, PlayMode mode, bool up, bool down, string icon)
	{
		GlobalData.playMode = mode;
		LobbyResult.isAssigningLeague = assigning;
		// No server is started, so the result on screen comes only from the Show call below.
		StartScene("Ingame", false);
		// The flags start opposite to the expected outcome, so a stale flag cannot produce the
		// expected answer.
		Ingame_Result.inst.IsRankUp = !up;
		Ingame_Result.inst.IsRankDown = !down;

		// By the cases: a ranked fall from MASTER3 to MASTER4 shows rankDown with the MASTER icon.
		// A ranked GOLD game with a ten-count of 10 shows rankUp and the NONE icon, while the same
		// game in normal play shows neither and the GOLD icon. Placement shows neither and the
		// NONE icon.
		Ingame_Result.inst.Show(false, false, Result(before, after, tenCount));

		Assert.Equal(up, Get("Ingame/Ingame_Result/rankUp").activeSelf);
		Assert.Equal(down, Get("Ingame/Ingame_Result/rankDown").activeSelf);
		Assert.Equal(icon, Get("Ingame/Ingame_Result/left/iconLeague").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void RewardEntriesCountTheBoosterAfterTheBaseAndSkipShowsTheEnd()
	{
		StartScene("Ingame", false);
		Ingame_Result.inst.Show(false, false, Result(League.GOLD, League.GOLD));
		// After three frames the gold rows are still empty and the gauge reads 40 of 200, 20.0%.
		EngineLoop.RunFrames(3);

		// Booster rows wait for their turn; the gauge goes first to the value without the booster.
		Assert.Equal("", Text("Ingame/Ingame_Result/right/Entry_1/desc"));
		Assert.Equal("40 (20.0%)", Text("Ingame/Ingame_Result/left/table/Entry_4/desc"));
		EngineLoop.RunSeconds(0.8f);
		Assert.Equal("70 (30.0%)", Text("Ingame/Ingame_Result/left/table/Entry_4/desc"));

		// Skip jumps straight to the end: 150 gold and 70 of 200, 35.0%.
		Click("Ingame/Ingame_Result/Btn_Skip");
		Assert.Equal("150", Text("Ingame/Ingame_Result/right/Entry_1/desc"));
		Assert.Equal("70 (35.0%)", Text("Ingame/Ingame_Result/left/table/Entry_4/desc"));
		// Base gold is the total without its bonuses; the higher-battle row shows as it is positive.
		Assert.Equal("105", Text("Ingame/Ingame_Result/right/Entry_2/desc"));
		Assert.Equal("상위대전 보너스", Text("Ingame/Ingame_Result/right/Entry_5/title"));
	}

	[Theory]
	[InlineData(10, 0.5f)]
	[InlineData(0, 1f)]
	public void SkipShowsTheGaugesEndWhereverItsAnimationIs(int boostExp, float seconds)
	{
		StartScene("Ingame", false);
		BattleResult result = Result(League.GOLD, League.GOLD);
		result.boostExp = boostExp;
		Ingame_Result.inst.Show(false, false, result);
		EngineLoop.RunSeconds(seconds);

		Click("Ingame/Ingame_Result/Btn_Skip");
		EngineLoop.RunSeconds(1f);

		Assert.Equal("70 (35.0%)", Text("Ingame/Ingame_Result/left/table/Entry_4/desc"));
	}

	[Theory]
	[InlineData("DownArrow", "btnItemType_01")]
	[InlineData("DownArrow,RightArrow,RightArrow", "btnItemType_03")]
	[InlineData("DownArrow,DownArrow,RightArrow", "Check_Weapon_6/Collider")]
	[InlineData("DownArrow,DownArrow,UpArrow", "btnItemType_01")]
	[InlineData("DownArrow,DownArrow,DownArrow", "SearchItem_01")]
	[InlineData("DownArrow,DownArrow,DownArrow,UpArrow", "btnItemType_01")]
	public void NavigatorCursorFollowsTheBooksNodeOrder(string keys, string at)
	{
		StartScene("Ingame", false);
		Click("Ingame/Hud/Btn_Navigator");
		// Each case's keys come as one comma-separated string.
		Press(keys.Split(','));

		// By the cases: the first Down reaches btnItemType_01 and two Rights reach btnItemType_03.
		// A second Down then Right reaches the weapon check, a third Down reaches SearchItem_01,
		// and Up from either lower row returns to btnItemType_01.
		Assert.EndsWith(at, CursorAt("Ingame/Ingame_TreeNavigator"));
	}

	[Theory]
	[InlineData("RightArrow,RightArrow,RightArrow,RightArrow,RightArrow", "Box_04")]
	public void RememberBoxCursorIsAChainWithoutWrap(string keys, string box)
	{
		StartScene("Ingame", false);
		Click("Ingame/Hud/Btn_RememberBox");
		// The first RightArrow places the cursor on Box_01 and each later one moves one box on.
		// The fourth press reaches Box_04, and the fifth leaves it there.
		Press(keys.Split(','));

		Assert.Equal("Remember_Box_Grid/" + box + "/BG", CursorAt("Ingame/Ingame_RememberBox"));
	}

	[Fact]
	public void PagingPastTheGridsEdgeTurnsTheSearchPage()
	{
		StartScene("Ingame", false);
		Click("Ingame/Hud/Btn_Navigator");
		// Three Downs reach the search grid's first item; after LeftArrow the page label still
		// reads 1, and two RightArrows turn it to 2.
		Press("DownArrow", "DownArrow", "DownArrow", "LeftArrow");
		Assert.Equal("1", Text("Ingame/Ingame_TreeNavigator/targetSelectList/pageLabel"));
		Press("RightArrow", "RightArrow");
		Assert.Equal("2", Text("Ingame/Ingame_TreeNavigator/targetSelectList/pageLabel"));
	}

	[Fact]
	public void SwitchingStateHandsTheKeysToTheNewControllerAndRestartsTheOld()
	{
		StartScene("Ingame", false);
		Click("Ingame/Hud/Btn_RememberBox");
		// The box cursor stands on Box_02 when the navigator takes over.
		Press("RightArrow", "RightArrow");

		Click("Ingame/Hud/Btn_Navigator");
		Press("DownArrow");
		Assert.Null(CursorAt("Ingame/Ingame_RememberBox"));
		// Only the last name of the navigator's cursor path is compared.
		Assert.Equal("btnItemType_01", CursorAt("Ingame/Ingame_TreeNavigator").Substring(CursorAt("Ingame/Ingame_TreeNavigator").LastIndexOf('/') + 1));

		Click("Ingame/Hud/Btn_RememberBox");
		Assert.Null(CursorAt("Ingame/Ingame_RememberBox"));
		Press("RightArrow");
		// Back in the box, no cursor shows until a key, and one RightArrow lands on Box_01 rather
		// than Box_02, so the box's controller started over.
		Assert.Equal("Remember_Box_Grid/Box_01/BG", CursorAt("Ingame/Ingame_RememberBox"));
	}
}
