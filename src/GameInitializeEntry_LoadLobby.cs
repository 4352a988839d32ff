/// <summary>
/// The last entry: loads the lobby scene.
/// </summary>
public class GameInitializeEntry_LoadLobby : GameInitializeEntryBase
{
	public GameInitializeEntry_LoadLobby()
	{
		this.title = "로비로 이동합니다.";
	}

	public override void Start()
	{
		GlobalData.LoadScene(SceneName.Lobby);
		Done();
	}
}
