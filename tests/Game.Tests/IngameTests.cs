using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;
using Xunit;

public class IngameTests : IDisposable
{
	public IngameTests()
	{
		EngineLoop.Reset();
		LobbyResult.user = new User { nickname = "tester", league = League.GOLD };
	}

	public void Dispose()
	{
		EngineLoop.Reset();
	}

	static string Dump()
	{
		var sb = new System.Text.StringBuilder();
		foreach (GameObject root in EngineLoop.Roots) Dump(root.transform, 0, sb);
		return sb.ToString();
	}

	static void Dump(Transform t, int depth, System.Text.StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		sb.Append(new string(' ', depth * 2)).Append(t.name);
		foreach (Component c in t.GetComponents<Component>())
		{
			var m = c.GetType().GetMethod("ToString", Type.EmptyTypes);
			if (m.DeclaringType != typeof(UnityEngine.Object)) sb.Append(" [").Append(c.ToString()).Append(']');
		}
		sb.Append('\n');
		for (int i = 0; i < t.childCount; i++) Dump(t.GetChild(i), depth + 1, sb);
	}

	[Fact]
	public void Scratch()
	{
		EngineLoop.LoadScene("Ingame");
		EngineLoop.RunFrames(2);
		Ingame.inst.OnLoadingProgress(50);
		Ingame.inst.OnActionLog(new AllLogInfo(AllLogType.ACTION, "hello"));
		Ingame.inst.OnActionLog(new AllLogInfo(AllLogType.ACTION, "smile", "Emoji_1"));
		EngineLoop.RunFrames(2);
		System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + Dump());
		Ingame.inst.OnLoadingProgress(100);
		GameObject.Find("Ingame/Hud/Btn_RememberBox").SendMessage("OnClick");
		EngineLoop.RunFrames(1);
		EngineLoop.PressKey(KeyCode.RightArrow); EngineLoop.RunFrames(2);
		EngineLoop.PressKey(KeyCode.RightArrow); EngineLoop.RunFrames(2);
		Ingame.inst.OnBattleResult(true, new BattleResult { playerCount = 10, playerKillCount = 2, gainedGold = 120, boostBonusGold = 20, beforeExp = 40, gainedExp = 30, boostExp = 10, maxExp = 200, beforeLeague = League.GOLD, afterLeague = League.PLATINUM, bearpoint = 50, boostBonusBearpoint = 10, diaryBonusBearpoint = 5 });
		EngineLoop.RunSeconds(5);
		System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + Dump());
		foreach (var e in EngineLoop.Exceptions) System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + e);
	}
}
