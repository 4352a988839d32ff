using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartupTests : IDisposable
{
	public StartupTests()
	{
		EngineLoop.Reset();
		LobbyResult.user = null;
	}

	public void Dispose()
	{
		GameServer.Stop();
		EngineLoop.Reset();
	}

	internal static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	static void StartTitleAndPickServer(int port)
	{
		EngineLoop.ServerUrl = $"http://127.0.0.1:{port}/";
		EngineLoop.LoadScene("Title");
		EngineLoop.RunUntilIdle();
		GameObject.Find("SelectServerView").transform.Find("DEV").gameObject.SendMessage("OnClick");
		EngineLoop.RunUntilIdle();
	}

	[Fact]
	public void PickingAServerWalksTheEntriesIntoTheLobby()
	{
		int port = FreePort();
		GameServer.Start(port);

		StartTitleAndPickServer(port);

		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
		Assert.Equal(1001, LobbyResult.user.userNum);
		Assert.Equal(LobbyResult.user.activeCharacterNum, LobbyResult.enterChar.characterNum);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AFailingEntryShowsItsMessageAndStaysOnItsStep()
	{
		StartTitleAndPickServer(FreePort());
		EngineLoop.RunSeconds(5f);

		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.Equal(LocalizationDB.Dynamic("다운로드 가능한 음성팩 정보 요청 실패"),
			GameObject.Find("Title").transform.Find("Progress").GetComponent<UILabel>().text);
		Assert.Null(LobbyResult.user);
	}
}
