/*
 * Values NONE, ITEM, ENEMY, MONSTER and TRAP for a battle search result.
 */
namespace BlackSurvival.Model
{
    public enum BattleSearchResultType
    {
        NONE,
        ITEM,
        ENEMY,
        MONSTER,
        TRAP,
    }
}
