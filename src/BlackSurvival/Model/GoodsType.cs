/*
 * Kinds of goods from NONE (0) through currencies, boosters and tickets to characters, skins and
 * skills.
 */
namespace BlackSurvival.Model
{
    public enum GoodsType
    {
        NONE,
        GOLD,
        GEM,
        BEARPOINT,
        BOOSTER,
        BOOSTER_DURATION,
        TICKET,
        FURNITURE,
        BACKGROUND,
        CHARACTER,
        CHARACTER_SKIN,
        POTENTIAL_SKILL,
    }
}
