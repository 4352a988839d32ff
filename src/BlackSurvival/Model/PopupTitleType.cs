/*
 * Title styles for a popup; DEFAULT is zero, so it is the default value.
 */
namespace BlackSurvival.Model
{
    public enum PopupTitleType
    {
        DEFAULT,
        ERROR,
        NOTITLE,
    }
}
