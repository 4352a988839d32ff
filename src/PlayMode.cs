/// <summary>
/// Battle modes. NORMAL and RANK are matched; AI, HIDDEN (private rooms, also watched by an
/// observer) are played in a room; SCENARIO is played alone. PlayModeExtension holds the rules.
/// </summary>
public enum PlayMode
{
	NONE,
	NORMAL,
	RANK,
	AI,
	HIDDEN,
	SCENARIO,
}
