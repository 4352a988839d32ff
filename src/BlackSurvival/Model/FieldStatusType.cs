/*
 * Lists field states, NONE through COMPLETE_FILMING, as consecutive ordinals starting at 0.
 */
namespace BlackSurvival.Model
{
    public enum FieldStatusType
    {
        NONE,
        RESTRICT_AREA,
        PEACE_ZONE,
        SMOKE_SCREEN,
        NO_SEARCH_ITEM,
        BURN,
        FILMING,
        COMPLETE_FILMING,
    }
}
