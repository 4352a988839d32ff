/// <summary>
/// NONE, at value zero, is the default; BRONZE, SILVER and GOLD follow.
/// </summary>
public enum TitleLevel
{
	NONE,
	BRONZE,
	SILVER,
	GOLD,
}
