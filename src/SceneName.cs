/// <summary>
/// The game's scenes; each name is also the scene's root class (DESIGN.md, engine stand-in).
/// </summary>
public enum SceneName
{
	Title,
	Lobby,
	Ingame,
	Observer,
}
