using BlackSurvival.Model;

/// <summary>
/// Answers questions about the lobby's data: which characters can play, and the like.
/// </summary>
public partial class Lobby_Data_Checker : MonoBehaviourInstance<Lobby_Data_Checker>
{
	/// <summary>
	/// Free, bought and trial characters can enter a game; others (shop-only, limited) cannot.
	/// </summary>
	public bool IsPlayableChar(Character character)
	{
		switch (character.characterPurchaseType)
		{
			case CharacterPurchaseType.FREE:
			case CharacterPurchaseType.PURCHASED:
			case CharacterPurchaseType.TRIAL:
				return true;
			default:
				return false;
		}
	}
}
