using GooglePlayGames;
using UnityEngine;

/// <summary>
/// The settings part that links the account with Google Play Games.
/// </summary>
public class Lobby_Setting_Device_Social : MonoBehaviour
{
	/// <summary>
	/// Set while a sign-in screen is up: the pause it causes is not the user coming back.
	/// </summary>
	public bool IsBlockEventState;

	/// <summary>
	/// Shows the sign-in state each time the Device detail opens, the first time included.
	/// </summary>
	void OnEnable()
	{
		RefeshTotalUIDataInThisPanel();
	}

	public void RefeshTotalUIDataInThisPanel()
	{
		transform.FindChild("Toggle_Setting_Social_Google").GetComponent<UIToggle>().value = PlayGamesPlatform.Instance.IsAuthenticated();
	}
}
