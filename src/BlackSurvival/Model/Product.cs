namespace BlackSurvival.Model
{
    /// <summary>
    /// A product as it is sold: its list price (price, which is originalPrice) and, while a
    /// promotion runs, its sale price. A game-table product (ProductConfigData) converts to one.
    /// </summary>
    public class Product
    {
        public string productId;
        public ProductType productType;
        public PurchaseMethod purchaseMethod;
        public float originalPrice;
        public float salePrice;
        public Promotion promotion;

        public float price
        {
            get { return originalPrice; }
        }

        public static implicit operator Product(ProductConfigData config)
        {
            if (config == null)
            {
                return null;
            }

            return new Product
            {
                productId = config.productId,
                productType = config.productType,
                purchaseMethod = config.purchaseMethod,
                originalPrice = config.originalPrice,
                salePrice = config.originalPrice,
            };
        }
    }
}
