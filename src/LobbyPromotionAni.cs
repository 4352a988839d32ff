using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// Shows a promotion's outcome, the grade before and after, and puts the promoted character on the
/// character detail. A tap closes it.
/// </summary>
public class LobbyPromotionAni : Lobby_Panel<LobbyPromotionAni>
{
	public void SetAni(bool isSuccess, Character character, CharacterGrade afterGrade, CharacterGrade beforeGrade)
	{
		transform.Find("Success").gameObject.SetActive(isSuccess);
		transform.Find("Fail").gameObject.SetActive(!isSuccess);
		GameUtil.Bind<UILabel>(transform, "Before").text = ((int)beforeGrade).ToString();
		GameUtil.Bind<UILabel>(transform, "After").text = ((int)afterGrade).ToString();
		open();

		Lobby_Panel<LobbyCharacterDetail>.inst.UpdateSelectedCharacter(character);
	}

	private void OnClick()
	{
		close();
	}
}
