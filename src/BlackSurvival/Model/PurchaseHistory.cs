namespace BlackSurvival.Model
{
    /// <summary>
    /// A product the user has bought before (Lobby_Product_Manager.GetPurchaseHistories); the scripts read none of its fields yet.
    /// </summary>
    public class PurchaseHistory
    {
    }
}
