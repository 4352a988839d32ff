namespace BlackSurvival.Model
{
    /// <summary>
    /// UNREAD sorts before READ.
    /// </summary>
    public enum MailStatus
    {
        UNREAD,
        READ,
    }
}
