public partial class SwearWordManager
{
	/// <summary>
	/// A nickname is refused on the same banned words as chat.
	/// </summary>
	public bool IsSwearWordNickName(string nickName)
	{
		return IsSwearWordChat(nickName);
	}
}
