/*
 * Mail kinds NONE, REWARD, PATCH_NOTICE and ETC_NOTICE, with NONE as 0.
 */
namespace BlackSurvival.Model
{
    public enum MailType
    {
        NONE,
        REWARD,
        PATCH_NOTICE,
        ETC_NOTICE,
    }
}
