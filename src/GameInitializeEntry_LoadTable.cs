/// <summary>
/// Reads the game tables; the text tables follow the chosen language on first use.
/// </summary>
public class GameInitializeEntry_LoadTable : GameInitializeEntryBase
{
	public GameInitializeEntry_LoadTable()
	{
		this.title = "게임 데이터를 불러오고 있습니다.";
	}

	public override void Start()
	{
		GameDB.Load();
		Done();
	}
}
