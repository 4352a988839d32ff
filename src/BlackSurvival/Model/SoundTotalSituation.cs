namespace BlackSurvival.Model
{
    /// <summary>
    /// Situations a character voice line is played for.
    /// </summary>
    public enum SoundTotalSituation
    {
        SELECT,
        START,
        MEET,
        ABILLITY,
        WIN,
        LOSE,
    }
}
