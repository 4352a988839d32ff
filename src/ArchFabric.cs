// Stands in for the crash-report service: it keeps the user that reports would name.
public class ArchFabric
{
	public string userId;
	public string userName;
	public string userEmail;

	public void setUserInfo(string id, string name, string email)
	{
		userId = id;
		userName = name;
		userEmail = email;
	}
}
