/*
 * Sends real HTTP requests from the API classes to a GameServer on a free loopback port. The
 * server answers from JSON files in a temporary folder that belongs to one test. The constructor
 * points GameServer.DataPath and ApiConstants.url at that folder and port. Dispose stops the
 * server, puts the earlier DataPath back and deletes the folder.
 */
using System;
using System.IO;
using System.Threading;
using Neptune.Http;
using UnityEngine;
using Xunit;

public class NetworkTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "network-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Kept so that Dispose can put the server's earlier data folder back.
	/// </summary>
	readonly string serverData = GameServer.DataPath;

	public NetworkTests()
	{
		EngineLoop.Reset();
		Directory.CreateDirectory(data);
		GameServer.DataPath = data;
		int port = TestLobby.FreePort();
		GameServer.Start(port);
		ApiConstants.url = $"http://127.0.0.1:{port}/";
	}

	public void Dispose()
	{
		GameServer.Stop();
		GameServer.DataPath = serverData;
		Directory.Delete(data, true);
		EngineLoop.Reset();
	}

	static HttpRequest Send(HttpRequest req)
	{
		// MoveNext stays true while the request is still in progress, and the short sleep keeps
		// the loop from spinning.
		while (req.MoveNext())
		{
			Thread.Sleep(5);
		}
		return req;
	}

	[Theory]
	[InlineData("{\"cod\":0,\"msg\":\"\",\"rst\":{\"characters\":[{\"characterNum\":7}]}}", 0, null)]
	[InlineData("{\"cod\":9068,\"msg\":\"in use\"}", 9068, "in use")]
	[InlineData("{\"cod\":0,\"rst\":{\"characters\":7}}", -1, "characters")]
	public void ProcessGivesThePayloadOrNullWithTheReason(string reply, int code, string error)
	{
		File.WriteAllText(Path.Combine(data, "characters.json"), reply);
		// Preset to -1 so the test can see whether Process wrote a code. In the third case
		// "characters" is a number, not a list, so the code stays -1 and the message names the
		// field.
		LobbyResult.resultCode = -1;

		string message;
		var result = (CharacterApi.CharactersResult)ApiRequestHandler.Process(Send(CharacterApi.characters()), out message);

		Assert.Equal(code, LobbyResult.resultCode);
		if (error == null)
		{
			Assert.Null(message);
			Assert.Equal(7, result.characters[0].characterNum);
		}
		else
		{
			Assert.Null(result);
			Assert.Contains(error, message);
		}
	}

	[Fact]
	public void AnErrorStatusGivesNullWithTheServersMessage()
	{
		// No inven.json is written, so the server answers with an error status. Process then
		// returns null, and the message holds the server's reply text.
		HttpRequest req = Send(InvenApi.Inven());

		string message;
		Assert.Null(ApiRequestHandler.Process(req, out message));
		Assert.NotNull(req.Exception);
		Assert.Equal("not found: /inven", message);
	}
}
