using UnityEngine;

/// <summary>
/// The experiment (scenario) panel opened from the main screen. While it is the top panel, a click
/// on the backdrop calls its OnClickBack (through LayerControl.ChangeCallMethod).
/// </summary>
public class Lobby_Experiment_Scenario : Lobby_Panel_Parent
{
	public static Lobby_Experiment_Scenario Instance { get; set; }

	public void OnOpen()
	{
		LayerControl.Instance.ShowPanel(gameObject);
		RefreshCharacterSelect();
		LayerControl.Instance.ChangeCallMethod("OnClickBack");
	}

	/// <summary>
	/// Shows the entered character, the one that plays the scenario.
	/// </summary>
	public void RefreshCharacterSelect()
	{
		transform.FindChild("Label_Experiment_Character_Name").GetComponent<UILabel>().text = GameDB.character.GetCharacterName(LobbyResult.enterChar.characterClass);
	}

	/// <summary>
	/// The character panel opens over this one: the backdrop closes that panel again.
	/// </summary>
	public void GoCharacterTab()
	{
		LayerControl.Instance.ChangeCallMethod();
	}

	public void OnClickBack()
	{
		LayerControl.Instance.ChangeCallMethod();
		LayerControl.Instance.CloseLastPanel();
	}
}
