using UnityEngine;

/// <summary>
/// The diary page of the character detail: the character's name, title and story. The story is
/// locked for a character the user doesn't own.
/// </summary>
public class LobbyStoryView : MonoBehaviour
{
	public void SetCharacterStory(int characterClass, bool isOwn)
	{
		CharacterClassData data = GameDB.character.Find(characterClass);
		GameUtil.Bind<UILabel>(transform, "Name").text = data.Name;
		GameUtil.Bind<UILabel>(transform, "Title").text = data.Title;
		GameUtil.Bind<UILabel>(transform, "Story").text = isOwn ? data.Profile : string.Empty;
		transform.Find("Lock").gameObject.SetActive(!isOwn);
	}
}
