using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Socket of a private room on the matching server: creating or joining a room, adding AI, banning,
/// starting and leaving. The server's answers reach the wait room. Instance is null while no socket
/// is open; an open one lives across the scene load into the match.
/// </summary>
public class Ingame_Socket : MonoBehaviour
{
	private static Ingame_Socket instance;
	public static Ingame_Socket Instance
	{
		get { return instance; }
	}

	private MatchServerConnection connection;
	private Action<bool> joinAiCallback;
	private bool destroyAfterLeft;

	/// <summary>
	/// Replaces any open socket. Throws a SocketException when the server cannot be reached.
	/// </summary>
	public static Ingame_Socket Connect(string host, int port)
	{
		MatchServerConnection connection = new MatchServerConnection(host, port);
		if (instance != null)
		{
			instance.DestroySocket(0f);
		}

		GameObject go = new GameObject("Ingame_Socket");
		DontDestroyOnLoad(go);
		instance = go.AddComponent<Ingame_Socket>();
		instance.connection = connection;
		return instance;
	}

	public void CreateRoom(BattleOption option, PlayMode playMode, Character me)
	{
		connection.Send("create", new JObject
		{
			{ "mode", playMode.ToString() },
			{ "observer", option.IsUseObserver() },
			{ "option", JObject.FromObject(option) },
			{ "character", JObject.FromObject(me) },
		});
	}

	public void JoinRoom(BattleOption option, string roomKey, Character me)
	{
		connection.Send("join", new JObject
		{
			{ "roomKey", roomKey },
			{ "option", JObject.FromObject(option) },
			{ "character", JObject.FromObject(me) },
		});
	}

	public void StartRoom(string roomKey)
	{
		connection.Send("start", new JObject { { "roomKey", roomKey } });
	}

	public void JoinAi(Action<bool> callback)
	{
		joinAiCallback = callback;
		connection.Send("ai", new JObject());
	}

	public void UserBan(string nickname)
	{
		connection.Send("ban", new JObject { { "nickname", nickname } });
	}

	/// <summary>
	/// With isDestroy the socket closes once the server has answered.
	/// </summary>
	public void LeftRoom(bool isDestroy)
	{
		destroyAfterLeft = isDestroy;
		connection.Send("leave", new JObject());
	}

	public void DestroySocket(float delay)
	{
		if (instance == this)
		{
			instance = null;
		}
		connection.Close();
		Destroy(gameObject, delay);
	}

	private void Update()
	{
		foreach (JObject message in connection.Receive())
		{
			OnMessage(message);
		}
	}

	private void OnMessage(JObject message)
	{
		switch ((string)message["event"])
		{
			case "created":
				{
					CreatePrivateRoomResult res = message.ToObject<CreatePrivateRoomResult>();
					EnterRoom(res.roomKey, res.characters, res.observerNickName, res.observerUserNum);
				}
				break;
			case "joined":
				{
					JoinPrivateRoomResult res = message.ToObject<JoinPrivateRoomResult>();
					EnterRoom((string)message["roomKey"], res.characters, res.observerNickName, res.observerUserNum);
				}
				break;
			case "join":
				if (Lobby_WaitRoom.Instance != null)
				{
					Lobby_WaitRoom.Instance.InsertLastJoinUser(message["character"].ToObject<Character>());
				}
				break;
			case "left":
				if (Lobby_WaitRoom.Instance != null)
				{
					Lobby_WaitRoom.Instance.DeleteLastLeftUser(message["character"].ToObject<Character>());
				}
				break;
			case "banned":
				DestroySocket(0f);
				Lobby_WaitRoom.Instance.Close();
				PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("방장에 의해 강퇴되었습니다."));
				break;
			case "ai":
				if (joinAiCallback != null)
				{
					joinAiCallback((bool)message["success"]);
					joinAiCallback = null;
				}
				break;
			case "ready":
				{
					ReadyResult res = message.ToObject<ReadyResult>();
					Lobby_Request_Manager.Instance.LoadingOff();
					if (res.wasStarted)
					{
						Lobby_WaitRoom.Instance.Wait_Room_Status = WaitRoomStatus.COUNT_DOWN;
					}
					else
					{
						Lobby_WaitRoom.Instance.ChangeStartBtn_Status(false);
					}
				}
				break;
			case "bye":
				if (destroyAfterLeft)
				{
					DestroySocket(0f);
				}
				break;
			case "error":
				// Creating or joining failed, so there is no room to stay in.
				Lobby_Request_Manager.Instance.LoadingOff();
				DestroySocket(0f);
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), (string)message["msg"], null);
				break;
		}
	}

	/// <summary>
	/// Opens the wait room over the ready screen. The owner is settled before the observer flag,
	/// which reads it: the user list for a players' room, the observer for an observer room.
	/// </summary>
	private void EnterRoom(string roomKey, List<Character> characters, string observerNickName, long observerUserNum)
	{
		Lobby_Request_Manager.Instance.LoadingOff();
		GlobalData.secretRoomKey = roomKey;
		bool isObserverRoom = !string.IsNullOrEmpty(observerNickName);
		LayerControl.Instance.ShowPanel(Lobby_WaitRoom.Instance.gameObject, () =>
		{
			Lobby_WaitRoom waitRoom = Lobby_WaitRoom.Instance;
			waitRoom.Wait_Room_Status = WaitRoomStatus.WAIT;
			waitRoom.InitUserList(characters);
			if (isObserverRoom)
			{
				waitRoom.ShowObserver(observerNickName, observerUserNum);
			}
			waitRoom.SetObserver(isObserverRoom);
			waitRoom.SetRoomCode(roomKey);
		});
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
