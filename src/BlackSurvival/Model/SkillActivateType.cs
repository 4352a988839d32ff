namespace BlackSurvival.Model
{
    /// <summary>
    /// Whether a specialty is used by the player or works on its own.
    /// </summary>
    public enum SkillActivateType
    {
        NONE,
        ACTIVE,
        PASSIVE,
    }
}
