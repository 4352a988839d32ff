// Stands in for the analytics service the game reports to: each event is written to the log.
using BlackSurvival.Model;

public partial class EventLogger
{
	public void LogScreen(string screenName)
	{
		ArchLogger.Log("[EventLogger] screen {0}", screenName);
	}

	public void LogScenarioStart(ScenarioInfo scenario)
	{
		ArchLogger.Log("[EventLogger] scenario start {0}", scenario);
	}

	public void LogWaitingTime(long waitingSeconds, League league, PlayMode playMode)
	{
		ArchLogger.Log("[EventLogger] waiting {0}s {1} {2}", waitingSeconds, league, playMode);
	}
}
