using UnityEngine;

/// <summary>
/// The user's gold and gems on the main screen.
/// </summary>
public class Lobby_Main_Currency : MonoBehaviourInstance<Lobby_Main_Currency>
{
	public void RefreshTotalUIDataInThisPanel()
	{
		transform.FindChild("Label_Main_Currency_Gold").GetComponent<UILabel>().text = LobbyResult.user.gold.ToString("N0");
		transform.FindChild("Label_Main_Currency_Gem").GetComponent<UILabel>().text = LobbyResult.user.gem.ToString("N0");
	}
}
