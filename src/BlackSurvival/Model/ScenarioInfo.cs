namespace BlackSurvival.Model
{
    /// <summary>
    /// One stage of a scenario; goal is the text of what to achieve.
    /// </summary>
    public class ScenarioInfo
    {
        public string goal;
    }
}
