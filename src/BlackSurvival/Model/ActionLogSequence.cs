/*
 * Lists log-entry kinds, None through Dead, with default ordinal values starting at 0.
 */
namespace BlackSurvival.Model
{
    public enum ActionLogSequence
    {
        None,
        Trap,
        Move_Field,
        Attitude,
        Encounter,
        Discover,
        Thirsty,
        Sound,
        Dead,
    }
}
