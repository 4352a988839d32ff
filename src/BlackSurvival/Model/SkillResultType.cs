/*
 * Declares skill outcomes None, Success, Failed and Ended, valued 0 to 3.
 */
namespace BlackSurvival.Model
{
    public enum SkillResultType
    {
        None,
        Success,
        Failed,
        Ended,
    }
}
