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
		GameServer.Stop();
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
		int port = StartupTests.FreePort();
		GameServer.Start(port);
		EngineLoop.ServerUrl = $"http://127.0.0.1:{port}/";
		ApiConstants.url = EngineLoop.ServerUrl;
		EngineLoop.LoadScene("Observer");
		EngineLoop.RunUntilIdle();
		System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + Dump());
		EngineLoop.RunSeconds(2.2f);
		System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + Dump());
		EngineLoop.RunSeconds(2f);
		System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + Dump());
		EngineLoop.RunSeconds(6f);
		System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + Dump());
		foreach (var e in EngineLoop.Exceptions) System.IO.File.AppendAllText("/tmp/h_scratch/out.txt", "\n" + e);
	}
}
