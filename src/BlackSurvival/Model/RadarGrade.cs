/*
 * Declares three radar grades, NONE, NORMAL and SPECIAL, valued 0 to 2.
 */
namespace BlackSurvival.Model
{
    public enum RadarGrade
    {
        NONE,
        NORMAL,
        SPECIAL,
    }
}
