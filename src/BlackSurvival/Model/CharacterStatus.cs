namespace BlackSurvival.Model
{
    /// <summary>
    /// A dead character recovers to NORMAL when its toNormalRemainSeconds run out.
    /// </summary>
    public enum CharacterStatus
    {
        NONE,
        NORMAL,
        DEAD,
    }
}
