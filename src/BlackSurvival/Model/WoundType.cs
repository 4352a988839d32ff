/*
 * Wound severity from none to serious; NONE is the default value.
 */
namespace BlackSurvival.Model
{
    public enum WoundType
    {
        NONE,
        LIGHT,
        SERIOUS,
    }
}
