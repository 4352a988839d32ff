namespace BlackSurvival.Model
{
    /// <summary>
    /// A product marked new in the shop.
    /// </summary>
    public class NewProduct
    {
        public string productId;
    }
}
