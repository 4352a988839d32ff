/// <summary>
/// Keeps the lobby's currency display up with the user's gold and gems on each fast tick of the
/// status timer.
/// </summary>
public class Lobby_Currency_Animation : MonoBehaviourInstance<Lobby_Currency_Animation>
{
	public void StartUpdate()
	{
		Lobby_Main_Currency.Instance.RefreshTotalUIDataInThisPanel();
	}
}
