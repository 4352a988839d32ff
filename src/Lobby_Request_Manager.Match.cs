using System;
using BlackSurvival.Model;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Rooms and match queues: the game server names the matching server, then the room's or queue's
/// socket takes over. Loading was turned on by the caller and goes off with the socket's answer.
/// </summary>
public partial class Lobby_Request_Manager
{
	public void CreatePrivateRoom(BattleOption option, PlayMode playMode)
	{
		ConnectMatchServer(server => Ingame_Socket.Connect(server.host, server.port).CreateRoom(option, playMode, GetRoomCharacter()));
	}

	public void JoinPrivateRoom(BattleOption option, string roomKey)
	{
		ConnectMatchServer(server => Ingame_Socket.Connect(server.host, server.port).JoinRoom(option, roomKey, GetRoomCharacter()));
	}

	public void EnterNormalMatching(BattleOption option, int difficulty)
	{
		ConnectMatchServer(server => MatchingSocket.Connect(server.host, server.port).EnterMatching(option, PlayMode.NORMAL, difficulty, GetRoomCharacter()));
	}

	public void EnterRankMatching(BattleOption option)
	{
		ConnectMatchServer(server => MatchingSocket.Connect(server.host, server.port).EnterMatching(option, PlayMode.RANK, 0, GetRoomCharacter()));
	}

	/// <summary>
	/// Back from a room, the lobby needs the game tables: they are read again if they are missing.
	/// </summary>
	public void CheckExistDB()
	{
		if (GameDB.character == null)
		{
			GameDB.Load();
		}
	}

	/// <summary>
	/// A failed request or connection turns loading off and tells the user.
	/// </summary>
	private void ConnectMatchServer(Action<BattleApi.MatchServerResult> onServer)
	{
		RequestDelegate.request<BattleApi.MatchServerResult>(BattleApi.MatchServer(), (err, res) =>
		{
			try
			{
				if (err != null)
				{
					throw new Exception(err.message);
				}
				onServer(res);
			}
			catch (Exception e)
			{
				ArchLogger.Error("[Lobby_Request_Manager.ConnectMatchServer] {0}", e.Message);
				LoadingOff();
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("서버에 연결할 수 없습니다."), null);
			}
		});
	}

	/// <summary>
	/// The entering character as the room shows it, with its owner's number, nickname, league and
	/// potential.
	/// </summary>
	private Character GetRoomCharacter()
	{
		Character me = JsonConvert.DeserializeObject<Character>(JsonConvert.SerializeObject(LobbyResult.enterChar));
		me.userNum = LobbyResult.user.userNum;
		me.userNickname = LobbyResult.user.nickname;
		me.league = LobbyResult.user.league;
		me.potentialSkillId = LobbyResult.user.activatedPotentialSkillId;
		return me;
	}
}
