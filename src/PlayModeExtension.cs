using BlackSurvival.Model;

/// <summary>
/// Rules of each play mode. NORMAL and RANK are queue matches; AI and HIDDEN are rooms joined by
/// a room key, which the owner starts; SCENARIO is played alone.
/// </summary>
public static class PlayModeExtension
{
	public static string GetName(this PlayMode mode)
	{
		switch (mode)
		{
			case PlayMode.NORMAL: return LocalizationDB.Dynamic("일반 대전");
			case PlayMode.RANK: return LocalizationDB.Dynamic("랭크 대전");
			case PlayMode.AI: return LocalizationDB.Dynamic("AI 대전");
			case PlayMode.HIDDEN: return LocalizationDB.Dynamic("사설 대전");
			case PlayMode.SCENARIO: return LocalizationDB.Dynamic("실험");
		}
		return string.Empty;
	}

	public static bool IsQueueMatch(this PlayMode mode)
	{
		return mode == PlayMode.NORMAL || mode == PlayMode.RANK;
	}

	public static bool IsNecessaryRoomKey(this PlayMode mode)
	{
		return mode == PlayMode.AI || mode == PlayMode.HIDDEN;
	}

	/// <summary>
	/// An AI room is the owner's alone, so its key is never shown or shared.
	/// </summary>
	public static bool IsHideRoomKey(this PlayMode mode)
	{
		return mode == PlayMode.AI;
	}

	/// <summary>
	/// Only the owner of a room may start it or kick others.
	/// </summary>
	public static bool IsNecessaryCheckingOwner(this PlayMode mode)
	{
		return mode.IsNecessaryRoomKey();
	}

	/// <summary>
	/// Users can be kicked only from a private room; AI rooms hold no other user.
	/// </summary>
	public static bool IsAvailableBan(this PlayMode mode)
	{
		return mode == PlayMode.HIDDEN;
	}

	/// <summary>
	/// Waiting in a match queue earns a bonus.
	/// </summary>
	public static bool IsExsitWaitingBonus(this PlayMode mode)
	{
		return mode.IsQueueMatch();
	}

	/// <summary>
	/// Rank battles are open to carnivorous leagues only; every other mode to every league.
	/// </summary>
	public static bool IsEnterableLeague(this PlayMode mode, League league)
	{
		if (mode == PlayMode.RANK)
		{
			return !league.IsHerbivoreLeague();
		}
		return true;
	}
}
