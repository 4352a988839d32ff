namespace BlackSurvival.Model
{
    /// <summary>
    /// A scenario task in the task list (ScenarioApi.GetTaskList); the scripts read none of its fields.
    /// </summary>
    public class TaskSummary
    {
    }
}
