/// <summary>
/// Kinds of line in the battle log (AllLogInfo).
/// </summary>
public enum AllLogType
{
	NONE,
	ACTION,
	BATTLE,
	SYSTEM,
}
