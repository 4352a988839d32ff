/*
 * Supply box kinds, numbered like the first five RouletteRewardType values.
 */
namespace BlackSurvival.Model
{
    public enum SupplyBoxType
    {
        NONE,
        OFFENSIVE_SUPPLY_BOX,
        DEFFENSIVE_SUPPLY_BOX,
        ICE_BOX,
        LIGHT_LUNCH_BOX,
    }
}
