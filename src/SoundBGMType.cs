/// <summary>
/// Names the background music kinds: title, lobby and in-game.
/// </summary>
public enum SoundBGMType
{
	Title,
	Lobby,
	Ingame,
}
