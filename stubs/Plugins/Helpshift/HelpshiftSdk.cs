// Stands in for the Helpshift support SDK: no support desk here, so there is never an unread reply.
namespace Helpshift
{
	public class HelpshiftSdk
	{
		static readonly HelpshiftSdk instance = new HelpshiftSdk();

		public static HelpshiftSdk getInstance()
		{
			return instance;
		}

		/// <summary>Unread replies from support: none.</summary>
		public int getNotificationCount(bool isAsync)
		{
			return 0;
		}
	}
}
