namespace BlackSurvival.Model
{
    /// <summary>
    /// A character's star grade; the integer value is the number of stars. The scripts name the
    /// grades in three ways, so each value carries every name used for it: stars, NORMAL/LEGEND
    /// for the lowest and highest, and the gem names for three to five stars.
    /// </summary>
    public enum CharacterGrade
    {
        NONE = 0,
        ONE_STAR = 1,
        TWO_STAR = 2,
        THREE_STAR = 3,
        FOUR_STAR = 4,
        FIVE_STAR = 5,

        NORMAL = ONE_STAR,
        MALACHITE = THREE_STAR,
        MALACHITE_PLUS = FOUR_STAR,
        AQUAMARINE = FIVE_STAR,
        LEGEND = FIVE_STAR,
    }
}
