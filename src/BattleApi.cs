/*
 * Builds the GET request for /battle/enterable, whose reply is read into a BattleEnterableResult
 * holding one BattleTime range.
 */
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// Requests before a battle.
/// </summary>
public static partial class BattleApi
{
	public static HttpRequest IsEnterableBetaMode()
	{
		return ApiRequestHandler.Get<BattleEnterableResult>("/battle/enterable");
	}

	public class BattleEnterableResult
	{
		public BattleTime timeRange;
	}
}
