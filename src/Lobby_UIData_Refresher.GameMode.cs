/// <summary>
/// Refresh of the ready screen.
/// </summary>
public partial class Lobby_UIData_Refresher
{
	public void RefreshUIDataInReadyDuel()
	{
		Lobby_Ready_Duel.Instance.RefeshTotalUIDataInThisPanel();
	}
}
