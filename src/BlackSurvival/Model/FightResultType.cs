/*
 * Fight outcomes NOT_ATTACKED, ATTACKED and DEAD, with NOT_ATTACKED as 0.
 */
namespace BlackSurvival.Model
{
    public enum FightResultType
    {
        NOT_ATTACKED,
        ATTACKED,
        DEAD,
    }
}
