/// <summary>
/// Takes the in-game keys while its state is current (Ingame_StateMachine).
/// </summary>
public interface IKeyController
{
	void EnterState();
	void ExitState();
	void UpdateKey();
	void Release();
}
