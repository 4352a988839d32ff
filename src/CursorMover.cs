/// <summary>
/// The four directions a key moves the in-game cursor (BaseCursorController).
/// </summary>
public enum CursorMover
{
	UP,
	DOWN,
	LEFT,
	RIGHT,
}
