/// <summary>
/// Titles a user earns through achievements (Lobby_Tab_Title).
/// </summary>
public enum TitleType
{
	NONE,
	WINNER,
	VETERAN,
	BOXER,
	SWORD_MASTER,
	BOWMAN,
	LOBBER,
	COWBOY,
	LANCER,
	KNIGHT,
	PALADIN,
	HACKING_MASTER,
	FIST_OF_HERCULES,
	BOW_OF_RAMA,
	CLUB_OF_DAGDA,
	SHURIKEN_OF_HANZO,
	SPEAR_OF_NEZHA,
	FREE_BULLET_OF_FOREST_KEEPER,
}
