/*
 * Notice kinds NONE, NOTICE and PROMOTION, with NONE as 0.
 */
namespace BlackSurvival.Model.Code.Enums
{
    public enum NoticeType
    {
        NONE,
        NOTICE,
        PROMOTION,
    }
}
