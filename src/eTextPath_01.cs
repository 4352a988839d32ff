/// <summary>
/// First part of a text table path, "{eTextPath_01}/{eTextPath_02}/{key}" (LocalizationControl).
/// </summary>
public enum eTextPath_01
{
	Character,
	Hall_Of_Fame,
	Lobby_LUI,
	Lobby_RUI,
	Mail,
}
