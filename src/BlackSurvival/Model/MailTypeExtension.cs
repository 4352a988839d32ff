/*
 * Maps each MailType to its mailbox label by passing a fixed key for that kind to
 * LocalizationDB.Dynamic.
 */
namespace BlackSurvival.Model
{
    public static class MailTypeExtension
    {
        /// <summary>
        /// Label of the mail's kind in the mailbox.
        /// </summary>
        public static string GetMailTypeLabel(this MailType mailType)
        {
            switch (mailType)
            {
                case MailType.REWARD: return LocalizationDB.Dynamic("보상");
                case MailType.PATCH_NOTICE: return LocalizationDB.Dynamic("패치 안내");
                case MailType.ETC_NOTICE: return LocalizationDB.Dynamic("공지");
            }
            // NONE and any value without a case get an empty label.
            return string.Empty;
        }
    }
}
