namespace BlackSurvival.Model
{
    /// <summary>
    /// How strong a character is in a phase of the battle (CharacterClassData.helpData).
    /// </summary>
    public enum DifficultyStrengthByTime
    {
        NONE = 0,
        VERY_WEAK = 1,
        WEAK = 2,
        AVERAGE = 3,
        STRONG = 4,
        VERY_STRONG = 5,
    }
}
