namespace BlackSurvival.Model
{
    /// <summary>
    /// What a product is paid with: in-game gold or gems, or a store purchase (IAP).
    /// </summary>
    public enum PurchaseMethod
    {
        NONE,
        GOLD,
        GEM,
        IAP,
    }
}
