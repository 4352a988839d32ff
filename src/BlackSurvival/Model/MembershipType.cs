/*
 * Kinds of membership; NONE is zero, so it is the default value.
 */
namespace BlackSurvival.Model
{
    public enum MembershipType
    {
        NONE,
        REVIVE,
    }
}
