public partial class Lobby_UIData_Refresher
{
	/// <summary>
	/// Redraws only the background music controls of the main settings panel.
	/// </summary>
	public void RefreshUIDataInSettingManBGM()
	{
		Lobby_Setting_Main.Instance.RefeshUI_BGM();
	}

	public void RefreshUIDataInSettingManFX()
	{
		Lobby_Setting_Main.Instance.RefeshUI_FX();
	}
}
