namespace BlackSurvival.Model
{
    /// <summary>
    /// Leagues in ascending rank order (rank changes compare the integer values). The herbivore
    /// leagues hold normal battles; the carnivorous ones hold rank battles and are split into
    /// levels, 5 the lowest and 1 the highest, written after the tier name.
    /// </summary>
    public enum League
    {
        NONE = 0,

        IRON = 1,
        BRONZE = 2,
        SILVER = 3,
        GOLD = 4,
        PLATINUM = 5,
        DIAMOND = 6,

        MASTER5 = 11,
        MASTER4 = 12,
        MASTER3 = 13,
        MASTER2 = 14,
        MASTER1 = 15,
    }
}
