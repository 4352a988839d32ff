using Neptune.Http;

/// <summary>
/// Where the matching server of the rooms and match queues listens.
/// </summary>
public static partial class BattleApi
{
	public static HttpRequest MatchServer()
	{
		return ApiRequestHandler.Get<MatchServerResult>("/battle/matchServer");
	}

	public class MatchServerResult
	{
		public string host;
		public int port;
	}
}
