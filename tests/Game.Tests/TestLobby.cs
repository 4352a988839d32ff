using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>
/// What the tests share: the lobby opened through the start-up against the in-process stand-in
/// server, and taps and labels found from the lobby or from a panel.
/// </summary>
internal static class TestLobby
{
	internal static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// The port of the CDN address that WebResourceDB keeps (the first it sees, one per process; a
	/// free one when none yet): a server there answers the web images.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static int CdnPort()
	{
		ApiConstants.url_CDN = $"http://127.0.0.1:{FreePort()}/cdn/";
		return new Uri(WebResourceDB.WEB_RESOURCE_URL).Port;
	}

	/// <summary>
	/// The start-up against the stand-in server (started on the CDN's port), from the title to the lobby.
	/// </summary>
	internal static void Open()
	{
		int port = CdnPort();
		GameServer.Start(port);
		PickServer(port);
	}

	/// <summary>The title scene, then a tap on the DEV server at that port.</summary>
	internal static void PickServer(int port)
	{
		EngineLoop.ServerUrl = $"http://127.0.0.1:{port}/";
		EngineLoop.LoadScene("Title");
		EngineLoop.RunUntilIdle();
		GameObject.Find("SelectServerView").transform.Find("DEV").gameObject.SendMessage("OnClick");
		EngineLoop.RunUntilIdle();
	}

	/// <summary>The object at the path below the lobby.</summary>
	internal static Transform Find(string path)
	{
		return Lobby.inst.transform.Find(path);
	}

	internal static void Click(string path)
	{
		Find(path).gameObject.SendMessage("OnClick");
		EngineLoop.RunUntilIdle();
	}

	internal static void Click(Component panel, string path)
	{
		panel.transform.Find(path).gameObject.SendMessage("OnClick");
		EngineLoop.RunUntilIdle();
	}

	internal static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	internal static string Text(Component panel, string path)
	{
		return panel.transform.Find(path).GetComponent<UILabel>().text;
	}

	internal static void ClickPopup(bool ok)
	{
		PopUpControl.inst.transform.Find(ok ? "Panel_PopUp/Btn_PopUp_OK" : "Panel_PopUp/Btn_PopUp_Cancel").gameObject.SendMessage("OnClick");
		EngineLoop.RunUntilIdle();
	}

	internal static string PopupText()
	{
		return PopUpControl.inst.IsOpen() ? PopUpControl.inst.transform.Find("Panel_PopUp/Label_PopUp_Content").GetComponent<UILabel>().text : null;
	}

	/// <summary>Runs frames until the condition holds (what the matching server pushes comes in real time).</summary>
	internal static void RunUntil(Func<bool> condition)
	{
		DateTime limit = DateTime.UtcNow.AddSeconds(10);
		while (!condition() && DateTime.UtcNow < limit)
		{
			EngineLoop.Step();
			System.Threading.Thread.Sleep(5);
		}
		Assert.True(condition());
	}

	/// <summary>A copy of a folder with all below it (the stand-in server's data, for a test to change).</summary>
	internal static void CopyDir(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		foreach (string dir in Directory.GetDirectories(from)) CopyDir(dir, Path.Combine(to, Path.GetFileName(dir)));
	}
}
