/*
 * Game modes NONE, PLAYING and OBSERVING, with NONE as 0.
 */
namespace BlackSurvival.Model
{
    public enum GameMode
    {
        NONE,
        PLAYING,
        OBSERVING,
    }
}
