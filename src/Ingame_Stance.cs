/// <summary>
/// In-game panel for the stance (attitude) choice. While it is open the keys move its cursor (IngameState.STANCE).
/// </summary>
public class Ingame_Stance : Ingame_Panel<Ingame_Stance>
{
	protected override void OnOpen()
	{
		Ingame_StateMachine.inst.SetCurrentState(IngameState.STANCE);
	}
}
