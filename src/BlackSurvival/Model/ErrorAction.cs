namespace BlackSurvival.Model
{
    /// <summary>
    /// What the client does with a failed reply ("eac" in ApiResultContainer).
    /// </summary>
    public enum ErrorAction
    {
        NONE,
        ALERT,
        RESTART,
    }
}
