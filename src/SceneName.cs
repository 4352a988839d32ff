/// <summary>
/// The game's scenes; each name is also the scene's root class.
/// </summary>
public enum SceneName
{
	Title,
	Lobby,
	Ingame,
	Observer,
}
