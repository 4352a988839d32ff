/*
 * Booster kinds NONE, GOLD and RANKPOINT, with NONE as 0.
 */
namespace BlackSurvival.Model
{
    public enum BoosterType
    {
        NONE,
        GOLD,
        RANKPOINT,
    }
}
