namespace GameDataEnum
{
	/// <summary>
	/// Character classes; the scripts carry them as plain ints (characterClass) read from the game
	/// table, so only the empty value is named here.
	/// </summary>
	public enum CharacterClass
	{
		NONE = 0,
	}
}
