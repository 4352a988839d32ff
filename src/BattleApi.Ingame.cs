using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The battle as the in-game socket reports it: the character watched (for an observer) and each
/// event at its second from the start of the scene.
/// </summary>
public static partial class BattleApi
{
	public static HttpRequest Events()
	{
		return ApiRequestHandler.Get<BattleEventsResult>("/battle/events");
	}

	public class BattleEventsResult
	{
		public Character fieldCharacter;
		public List<BattleEvent> events;
	}

	/// <summary>
	/// One event: "loading" (percent), "log" (type, text, emoji), "meet" (enemy), "leave",
	/// "trap" (damage), "kill" (count, isMonster) or "result" (isWin, result).
	/// </summary>
	public class BattleEvent
	{
		public float at;
		public string name;
		public int percent;
		public AllLogType type;
		public string text;
		public string emoji;
		public BattleUserInfo enemy;
		public int damage;
		public int count;
		public bool isMonster;
		public bool isWin;
		public BattleResult result;
	}
}
