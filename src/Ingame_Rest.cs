/// <summary>
/// In-game panel for resting. While it is open the keys move its cursor (IngameState.REST).
/// </summary>
public class Ingame_Rest : Ingame_Panel<Ingame_Rest>
{
	protected override void OnOpen()
	{
		Ingame_StateMachine.inst.SetCurrentState(IngameState.REST);
	}
}
