using BlackSurvival.Model;

public partial class Lobby_Data_Checker
{
	/// <summary>
	/// The index in LobbyResult.charList of the character the skin belongs to, -1 when the list
	/// has none of its class.
	/// </summary>
	public int GetSelectedCharIndexBySkinType(int skinType)
	{
		CharacterSkinData skin = GameDB.character.FindSkinData(skinType);
		if (skin == null || LobbyResult.charList == null)
		{
			return -1;
		}
		return LobbyResult.charList.FindIndex(x => x.characterClass == skin.characterClass);
	}

	/// <summary>
	/// Whether the user has at least price gems; isShowLog logs a shortage.
	/// </summary>
	public bool IsHaveEnoughGem(float price, bool isShowLog)
	{
		if (LobbyResult.user.gem >= price)
		{
			return true;
		}

		if (isShowLog)
		{
			ArchLogger.Log("[Lobby_Data_Checker.IsHaveEnoughGem] {0} < {1}", LobbyResult.user.gem, price);
		}
		return false;
	}
}
