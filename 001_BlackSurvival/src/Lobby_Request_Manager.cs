using UnityEngine;

/// <summary>
/// Sends the lobby's requests and opens the screens that wait for them. While a request runs, the
/// loading overlay blocks the screen. Screens add their own requests in partial files.
/// </summary>
public partial class Lobby_Request_Manager : MonoBehaviourInstance<Lobby_Request_Manager>
{
	private GameObject objLoading;

	protected override void Awake()
	{
		base.Awake();
		objLoading = transform.FindChild("Panel_Loading").gameObject;
		objLoading.SetActive(false);
	}

	public void LoadingOn()
	{
		objLoading.SetActive(true);
	}

	public void LoadingOff()
	{
		objLoading.SetActive(false);
	}
}
