using System.Collections.Generic;

/// <summary>
/// The later screens' loading overlay, which is the lobby's own (Lobby_Request_Manager's). It shows
/// once a caller has waited longer than its delay and hides when no caller waits any more.
/// </summary>
public class LobbyUIManager : MonoBehaviourInstance<LobbyUIManager>
{
	private HashSet<object> callers = new HashSet<object>();

	public void LoadingOn(object caller, float delay)
	{
		callers.Add(caller);
		Invoke("ShowLoading", delay);
	}

	public void LoadingOff(object caller)
	{
		callers.Remove(caller);
		if (callers.Count == 0)
		{
			CancelInvoke("ShowLoading");
			Lobby_Request_Manager.Instance.LoadingOff();
		}
	}

	private void ShowLoading()
	{
		if (callers.Count > 0)
		{
			Lobby_Request_Manager.Instance.LoadingOn();
		}
	}
}
