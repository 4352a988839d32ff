/// <summary>
/// Sound effects. WAITROOM_READY_ plus a league's tier name is the sound of a user of that league
/// joining the wait room.
/// </summary>
public enum SoundFXType
{
	NONE,
	UI_BTN,
	UI_BTN_READY,
	UI_SLIDE,
	COMMAND_MOVE,
	SEARCH_TRAP,
	WAITROOM_STAMP,
	WAITROOM_READY_MASTER,
}
