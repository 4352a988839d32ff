using System.Collections.Generic;

namespace BlackSurvival.Model
{
    /// <summary>
    /// A scenario (the single-player "experiment" mode).
    /// </summary>
    public class Scenario
    {
        /// <summary>
        /// Holds the data of the scenario being played, one ScenarioInfo per stage.
        /// </summary>
        public class ScenarioLoader : Singleton<ScenarioLoader>
        {
            private List<ScenarioInfo> scenarioData = new List<ScenarioInfo>();

            public List<ScenarioInfo> GetScenarioData()
            {
                return scenarioData;
            }

            public void SetScenarioData(List<ScenarioInfo> data)
            {
                scenarioData = data ?? new List<ScenarioInfo>();
            }

            public void Clear()
            {
                scenarioData.Clear();
            }
        }
    }
}
