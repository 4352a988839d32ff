/*
 * Builds the GET request for the lobby's opening data and declares LobbyInitResult, the shape its
 * response is read into: characters, skins, mails, rankings and promotion notices.
 */
using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The data the lobby opens with.
/// </summary>
public static partial class LobbyApi
{
	public static HttpRequest LobbyInit()
	{
		return ApiRequestHandler.Get<LobbyInitResult>("/lobby");
	}

	public class LobbyInitResult
	{
		public List<Character> characters;
		public List<CharacterSkin> skins;
		public List<Mail> mails;
		public List<Ranking> topRankings;
		public Ranking myRanking;
		public List<Notice> promotionNotices;
	}
}
