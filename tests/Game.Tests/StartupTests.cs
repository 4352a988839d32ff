using System;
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

	[Fact]
	public void PickingAServerWalksTheEntriesIntoTheLobby()
	{
		TestLobby.Open();

		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
		Assert.Equal(1001, LobbyResult.user.userNum);
		Assert.Equal(LobbyResult.user.activeCharacterNum, LobbyResult.enterChar.characterNum);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AFailingEntryShowsItsMessageAndStaysOnItsStep()
	{
		TestLobby.PickServer(TestLobby.FreePort());
		EngineLoop.RunSeconds(5f);

		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		Assert.Equal(LocalizationDB.Dynamic("다운로드 가능한 음성팩 정보 요청 실패"),
			GameObject.Find("Title").transform.Find("Progress").GetComponent<UILabel>().text);
		Assert.Null(LobbyResult.user);
	}
}
