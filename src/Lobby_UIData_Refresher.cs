using UnityEngine;

/// <summary>
/// Redraws a screen's data after it changed. Screens add their own refreshes in partial files.
/// </summary>
public partial class Lobby_UIData_Refresher : MonoBehaviourInstance<Lobby_UIData_Refresher>
{
	public void RefreshUIDataInMainCurrency()
	{
		Lobby_Main_Currency.Instance.RefreshTotalUIDataInThisPanel();
	}

	public void RefreshUIDataInMainEnterPicFrame()
	{
		Lobby_Main.Instance.SetEnterCharPicFrame(LobbyResult.enterChar);
	}

	public void RefreshUIDataEnterCharPicFrameInMainPerSecond()
	{
		Lobby_Main.Instance.RefeshUIDataInThisPanelPerSecond();
	}
}
