/// <summary>
/// Bobbing effect of a tooltip arrow; the scripts name only its directions.
/// </summary>
public class UpDownEffect
{
	public enum Direction
	{
		NONE,
		UP,
		DOWN,
		LEFT,
		RIGHT,
	}
}
