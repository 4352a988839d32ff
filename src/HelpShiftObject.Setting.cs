/// <summary>
/// Opening the support desk. There is no support desk here (see HelpshiftSdk), so each only logs
/// what it would show.
/// </summary>
public partial class HelpShiftObject
{
	public void onShowFAQsClick()
	{
		ArchLogger.Log("[HelpShiftObject] FAQs for {0}", userId);
	}

	public void onShowConversationClick()
	{
		onShowConversationClick(string.Empty);
	}

	public void onShowConversationClick(string tag)
	{
		ArchLogger.Log("[HelpShiftObject] conversation for {0} {1}", userId, tag);
	}

	public void OnShowSingleFAQ(string publishId)
	{
		ArchLogger.Log("[HelpShiftObject] FAQ {0}", publishId);
	}
}
