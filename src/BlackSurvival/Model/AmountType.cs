namespace BlackSurvival.Model
{
    /// <summary>
    /// Whether an inventory amount counts items or a time span.
    /// </summary>
    public enum AmountType
    {
        NONE,
        COUNT,
        TIME,
    }
}
