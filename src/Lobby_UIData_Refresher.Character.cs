/// <summary>
/// Refreshes of the character screens and the speech screen.
/// </summary>
public partial class Lobby_UIData_Refresher
{
	/// <summary>
	/// Shows the selected character at its own grade, with its prices, and its picture frame.
	/// </summary>
	public void RefreshUIDataInTabCharacterStatus()
	{
		// Setting the grade from the stored character first means the panel is drawn at the
		// character's real grade, the new one after a promotion.
		Lobby_Tab_Character_Status.Instance.SetCurrentGrade((int)LobbyResult.selectedChar.characterGrade);
		Lobby_Tab_Character_Status.Instance.SetProducts(LobbyResult.selectedChar);
		Lobby_Tab_Character_Status.Instance.RefeshTotalUIDataInThisPanel();
		// The picture frame panel is redrawn by both this method and the skin refresh.
		Lobby_Tab_Character_PicFrame.Instance.RefeshTotalUIDataInThisPanel();
	}

	public void RefreshUIDataInTabCharacterStory()
	{
		Lobby_Tab_Character_Story.Instance.RefeshTotalUIDataInThisPanel();
	}

	public void RefreshUIDataInTabCharacterHelp()
	{
		Lobby_Tab_Character_Help.Instance.RefeshTotalUIDataInThisPanel();
	}

	public void RefreshUIDataInTabCharacterSkin()
	{
		Lobby_Tab_Character_Skin.Instance.RefeshTotalUIDataInThisPanel();
		Lobby_Tab_Character_PicFrame.Instance.RefeshTotalUIDataInThisPanel();
	}

	public void RefreshUIDataInSpeech()
	{
		Lobby_Speech.Instance.RefeshTotalUIDataInThisPanel();
	}

	/// <summary>
	/// The PerSecond methods call each panel's per-second refresh rather than its full one.
	/// </summary>
	public void RefreshUIDataSelectCharListInSelectCharPerSecond()
	{
		Lobby_Select_Character.Instance.RefeshUIDataInThisPanelPerSecond();
	}

	public void RefreshUIDataSelectedCharPicFrameInCharacterStatusPerSecond()
	{
		Lobby_Tab_Character_PicFrame.Instance.RefeshUIDataInThisPanelPerSecond();
	}

	public void RefreshUIDataSelectedCharStatusInCharacterStatusPerSecond()
	{
		Lobby_Tab_Character_Status.Instance.RefeshUIDataInThisPanelPerSecond();
	}
}
