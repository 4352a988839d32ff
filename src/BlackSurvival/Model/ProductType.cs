/*
 * Lists product categories, with NONE at 0 and GOLD through BEARPOINT in declaration order, so
 * inserting a member shifts every later value.
 */
namespace BlackSurvival.Model
{
    public enum ProductType
    {
        NONE,
        GOLD,
        GEM,
        GOLD_BOOSTER,
        LEAGUE_RANK_BOOSTER,
        CHARACTER_SKIN,
        ROULETTE,
        CHARACTER,
        CHARACTER_ENHANCE,
        CHARACTER_RECOVER,
        SUPPLY_BOX,
        INVENTORY_EXTENDER,
        NICKNAME,
        REVIVE,
        OBSERVER,
        POTENTIAL_SKILL,
        PACK,
        BEARPOINT,
    }
}
