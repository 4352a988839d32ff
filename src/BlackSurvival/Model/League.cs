namespace BlackSurvival.Model
{
    /// <summary>
    /// Leagues in ascending rank order (rank changes compare the integer values). The herbivore
    /// leagues hold normal battles; the carnivorous ones hold rank battles and are split into
    /// levels, 5 the lowest and 1 the highest, written after the tier name. The scripts compare the
    /// values with 25 (herbivore at most 25, carnivorous above) and 36 (the highest from 36).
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

        MASTER5 = 36,
        MASTER4 = 37,
        MASTER3 = 38,
        MASTER2 = 39,
        MASTER1 = 40,
    }
}
