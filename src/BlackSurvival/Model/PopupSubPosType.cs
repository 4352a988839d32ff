/*
 * Lists popup placement options, NONE through DEEPDOWN, with default zero-based values.
 */
namespace BlackSurvival.Model
{
    public enum PopupSubPosType
    {
        NONE,
        UP,
        DOWN,
        CENTER,
        CENTERLEFT,
        MAIL,
        DEEPDOWN,
    }
}
