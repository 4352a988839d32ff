using BlackSurvival.Model;

public partial class Lobby_Data_Checker
{
	private Mail selectMail;

	/// <summary>
	/// The notice whose popup is open, for its support-desk button.
	/// </summary>
	public void SetSelectMail(Mail mail)
	{
		selectMail = mail;
	}

	public Mail GetSelectMail()
	{
		return selectMail;
	}
}
