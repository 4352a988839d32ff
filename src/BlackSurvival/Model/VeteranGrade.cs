/*
 * Names become icon names such as "Common_Mastery_Grade_EXPERT", so renaming changes icons.
 */
namespace BlackSurvival.Model
{
    public enum VeteranGrade
    {
        NONE,
        NOVICE,
        SKILLED,
        EXPERT,
        MASTER,
    }
}
