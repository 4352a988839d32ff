/*
 * Data holder with a single flag, wasStarted, and no logic.
 */
namespace BlackSurvival.Model
{
    public class ReadyResult
    {
        public bool wasStarted;
    }
}
