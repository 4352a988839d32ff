using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The league's rankings and the hall of fame of past seasons.
/// </summary>
public static partial class LobbyApi
{
	public static HttpRequest Rankings()
	{
		return ApiRequestHandler.Get<RankingResult>("/rankings");
	}

	public static HttpRequest LastSeasonHonors(int season)
	{
		return ApiRequestHandler.Get<HonorResult>(string.Format("/honors/{0}", season));
	}

	public class RankingResult
	{
		public List<Ranking> topRankings;
		public Ranking myRanking;
	}

	public class HonorResult
	{
		public List<Honor> honors;
	}
}
