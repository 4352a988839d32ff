/// <summary>
/// Opens and closes the later lobby's panels (Lobby_Panel) for the screens that switch between them.
/// </summary>
public class LobbyPanelManager
{
	public void openPanel<T>(Lobby_Panel<T> panel) where T : Lobby_Panel<T>
	{
		panel.open();
	}

	public void closePanel<T>(Lobby_Panel<T> panel) where T : Lobby_Panel<T>
	{
		panel.close();
	}
}
