/// <summary>
/// What the in-game keys drive: one key controller for each (Ingame_StateMachine).
/// </summary>
public enum IngameState
{
	NAVIGATOR,
	REMEMBER_BOX,
	REST,
	STANCE,
}
