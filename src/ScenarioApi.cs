/*
 * Builds the GET request for the scenario task list and declares TaskResult, the list of task
 * summaries it returns.
 */
using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// Scenario (practice) tasks.
/// </summary>
public static partial class ScenarioApi
{
	public static HttpRequest GetTaskList()
	{
		return ApiRequestHandler.Get<TaskResult>("/scenario/tasks");
	}

	public class TaskResult
	{
		public List<TaskSummary> tasks;
	}
}
