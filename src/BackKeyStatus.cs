/// <summary>
/// What the back key does in the current screen: nothing, close the top layer, or quit.
/// </summary>
public enum BackKeyStatus
{
	NONE,
	CLOSE,
	QUIT,
}
