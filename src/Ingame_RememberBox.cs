/// <summary>
/// In-game panel for the remember box's four slots. While it is open the keys move its cursor (IngameState.REMEMBER_BOX).
/// </summary>
public class Ingame_RememberBox : Ingame_Panel<Ingame_RememberBox>
{
	protected override void OnOpen()
	{
		Ingame_StateMachine.inst.SetCurrentState(IngameState.REMEMBER_BOX);
	}
}
