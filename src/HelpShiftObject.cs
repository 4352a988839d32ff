/// <summary>
/// The game's side of the support desk (Helpshift): who the user is when they write to support.
/// Screens that open the desk add their calls in partial files.
/// </summary>
public partial class HelpShiftObject
{
	public string userId;
	public string userName;
	public string userEmail;

	public void SetUserInfo(string id, string name, string email)
	{
		userId = id;
		userName = name;
		userEmail = email;
	}
}
