/*
 * Battle item kinds; LIGHT_LUNCH_BOX and ICE_BOX swap numbers compared with RouletteRewardType.
 */
namespace BlackSurvival.Model
{
    public enum ReadyItemType
    {
        NONE,
        OFFENSIVE_SUPPLY_BOX,
        DEFFENSIVE_SUPPLY_BOX,
        LIGHT_LUNCH_BOX,
        ICE_BOX,
        INVENTORY_EXTENDER,
    }
}
