using System.Collections.Generic;
using Neptune.Http;

public static partial class ScenarioApi
{
	/// <summary>
	/// The scenario tasks the user has cleared, for the credits.
	/// </summary>
	public static HttpRequest GetClearedTaskList()
	{
		return ApiRequestHandler.Get<ClearedTaskResult>("/scenario/cleared");
	}

	public class ClearedTaskResult
	{
		public List<int> clearedTasks;
	}
}
