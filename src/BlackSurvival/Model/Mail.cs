using System;

namespace BlackSurvival.Model
{
    /// <summary>
    /// A mail in the user's mailbox; a reward mail carries its goods in attachment.
    /// </summary>
    public class Mail
    {
        public long mailNum;
        public MailType type;
        public MailStatus status;
        public string title;
        public string subTitle;
        public string content;
        public string publishId;
        public DateTime createDtm;
        public DateTime expireDtm;
        public MailAttachment attachment;

        /// <summary>
        /// A reward mail that carries nothing is shown as a plain notice.
        /// </summary>
        public void SetMailNoticeType()
        {
            if (type == MailType.REWARD && (attachment == null || attachment.goodsType == GoodsType.NONE))
            {
                type = MailType.ETC_NOTICE;
            }
        }
    }
}
