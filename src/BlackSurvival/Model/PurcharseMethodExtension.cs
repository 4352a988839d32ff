namespace BlackSurvival.Model
{
    public static class PurcharseMethodExtension
    {
        /// <summary>
        /// Price template for the method; callers put the price in place of {0}. A store
        /// purchase is shown as the store's localized price, which already carries its currency.
        /// </summary>
        public static string GetCountName(this PurchaseMethod method)
        {
            switch (method)
            {
                case PurchaseMethod.GOLD:
                    return LocalizationDB.Dynamic("{0} 골드");
                case PurchaseMethod.GEM:
                    return LocalizationDB.Dynamic("{0} 보석");
            }
            return "{0}";
        }

        /// <summary>
        /// Currency icon of the method; a store purchase has none.
        /// </summary>
        public static string GetSpriteName(this PurchaseMethod method)
        {
            switch (method)
            {
                case PurchaseMethod.GOLD:
                    return "Common_Icon_Gold";
                case PurchaseMethod.GEM:
                    return "Common_Gem";
            }
            return string.Empty;
        }
    }
}
