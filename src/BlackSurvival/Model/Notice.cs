using BlackSurvival.Model.Code.Enums;

namespace BlackSurvival.Model
{
    /// <summary>
    /// A notice shown in the lobby; PROMOTION notices open the promotion popup.
    /// </summary>
    public class Notice
    {
        public NoticeType type;
    }
}
