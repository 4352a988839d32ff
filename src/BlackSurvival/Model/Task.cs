namespace BlackSurvival.Model
{
    /// <summary>
    /// A scenario task (LobbyResult.selectedTask); the scripts read none of its fields.
    /// </summary>
    public class Task
    {
    }
}
