/*
 * Runs the start-up from the title scene into the lobby through TestLobby. One run uses the full
 * server data, one uses a copy without the CDN image, and one uses a port where nothing listens.
 * Dispose stops GameServer, puts DataPath back, deletes the copy if one was made and resets the
 * engine.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartupTests : IDisposable
{
	readonly string dataPath = GameServer.DataPath;
	readonly string copy = Path.Combine(Path.GetTempPath(), "startup-test-data-" + Guid.NewGuid().ToString("N"));

	public StartupTests()
	{
		EngineLoop.Reset();
		// The user is cleared so the failing start-up can show that no user was ever loaded.
		LobbyResult.user = null;
	}

	public void Dispose()
	{
		GameServer.Stop();
		GameServer.DataPath = dataPath;
		if (Directory.Exists(copy)) Directory.Delete(copy, true);
		EngineLoop.Reset();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PickingAServerWalksTheEntriesIntoTheLobby(bool imagesMissing)
	{
		if (imagesMissing)
		{
			// No image on the CDN and none kept: the failure message shows before the lobby loads.
			TestLobby.CopyDir(dataPath, copy);
			// The image is removed from the CDN data and the local version list is cleared, so no
			// kept copy exists either.
			File.Delete(Path.Combine(copy, "cdn/WebResource/_.png"));
			GameServer.DataPath = copy;
			WebResourceUpdater.LocalVersion.LoadLocalVersionInfo().Clear();
		}
		TestLobby.Open();
		if (imagesMissing)
		{
			Assert.Equal("Title", SceneManager.GetActiveScene().name);
			Assert.Equal(LocalizationDB.Dynamic("이미지를 받지 못했습니다. 잠시 후 다시 시도해주세요."), Lobby_Panel<LobbyWebResource>.inst.message.text);
			// After the failure message, three seconds of frames let the start-up go on into the
			// lobby.
			EngineLoop.RunSeconds(3f);
		}

		Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
		Assert.Equal(1001, LobbyResult.user.userNum);
		Assert.Equal(LobbyResult.user.activeCharacterNum, LobbyResult.enterChar.characterNum);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AFailingEntryShowsItsMessageAndStaysOnItsStep()
	{
		// No server is started on this port, so the first request fails, and five seconds give the
		// failure time to show.
		int port = TestLobby.FreePort();
		TestLobby.PickServer(port);
		EngineLoop.RunSeconds(5f);

		Assert.Equal("Title", SceneManager.GetActiveScene().name);
		// The request's own error: nothing listens at that address.
		Assert.Contains($"127.0.0.1:{port}", GameObject.Find("Title").transform.Find("Progress").GetComponent<UILabel>().text);
		Assert.Null(LobbyResult.user);
	}
}
