using System;
using BlackSurvival.Model;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Socket of a match queue (normal or rank) on the matching server. Queued, the user waits in the
/// wait room or in the lobby; matched, the wait room shows the players and counts down. inst is null
/// while no queue socket is open.
/// </summary>
public class MatchingSocket : MonoBehaviour
{
	private static MatchingSocket instance;
	public static MatchingSocket inst
	{
		get { return instance; }
	}

	private MatchServerConnection connection;
	private Action exitCallback;

	/// <summary>
	/// Replaces any open queue socket. Throws a SocketException when the server cannot be reached.
	/// </summary>
	public static MatchingSocket Connect(string host, int port)
	{
		MatchServerConnection connection = new MatchServerConnection(host, port);
		if (instance != null)
		{
			instance.DestroySocket();
		}

		GameObject go = new GameObject("MatchingSocket");
		DontDestroyOnLoad(go);
		instance = go.AddComponent<MatchingSocket>();
		instance.connection = connection;
		return instance;
	}

	public void EnterMatching(BattleOption option, PlayMode playMode, int difficulty, Character me)
	{
		connection.Send("match", new JObject
		{
			{ "mode", playMode.ToString() },
			{ "difficulty", difficulty },
			{ "option", JObject.FromObject(option) },
			{ "character", JObject.FromObject(me) },
		});
	}

	public void ExitMatching(Action callback)
	{
		exitCallback = callback;
		connection.Send("exit", new JObject());
	}

	private void DestroySocket()
	{
		if (instance == this)
		{
			instance = null;
		}
		connection.Close();
		Destroy(gameObject);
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
			case "queued":
				Lobby_Request_Manager.Instance.LoadingOff();
				ShowWaitRoom(() =>
				{
					Lobby_WaitRoom.Instance.Wait_Room_Status = WaitRoomStatus.WAIT;
					Lobby_WaitRoom.Instance.InitWaitRoomStatus();
				});
				break;
			case "matched":
				{
					// The queue is done: the players are shown one by one, then the count-down starts the match.
					JoinMatchedRoomResult res = message.ToObject<JoinMatchedRoomResult>();
					DestroySocket();
					ShowWaitRoom(() =>
					{
						Lobby_WaitRoom.Instance.Wait_Room_Status = WaitRoomStatus.COUNT_DOWN;
						Lobby_WaitRoom.Instance.InitUserList(res.characters);
						Lobby_WaitRoom.Instance.StartShowRankWaitRoom();
					});
				}
				break;
			case "exited":
				DestroySocket();
				if (exitCallback != null)
				{
					exitCallback();
				}
				break;
			case "error":
				Lobby_Request_Manager.Instance.LoadingOff();
				DestroySocket();
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), (string)message["msg"], null);
				break;
		}
	}

	/// <summary>
	/// The wait room stands alone over the lobby. When it is already open, onShown runs at once; when
	/// the user waits in the lobby, it is opened again as the main screen's mode button does.
	/// </summary>
	private void ShowWaitRoom(Action onShown)
	{
		if (Lobby_WaitRoom.Instance.gameObject.activeSelf)
		{
			onShown();
			return;
		}

		bool wasWaiting = Lobby_WaitingMatch.Instance.IsWaiting();
		LayerControl.Instance.CloseAllPanel(() =>
		{
			LayerControl.Instance.ShowPanel(Lobby_WaitRoom.Instance.gameObject, () =>
			{
				Lobby_Main_BG.Instance.ShowReady_VersusOrScenario(true);
				if (wasWaiting)
				{
					Lobby_WaitingBonus.Instance.UpdatePosition(true);
					Lobby_WaitingMatch.Instance.OnDisableObjects(true);
				}
				onShown();
			});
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
