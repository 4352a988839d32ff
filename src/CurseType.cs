/// <summary>
/// Whom a curse skill works on.
/// </summary>
public enum CurseType
{
	NONE,
	SELF,
	ENEMY,
}
