using System;

namespace BlackSurvival.Model
{
    /// <summary>
    /// A discount on a product, running from startDtm to endDtm.
    /// </summary>
    public class Promotion
    {
        public string productId;
        public int discountPercent;
        public DateTime startDtm;
        public DateTime endDtm;

        public bool IsWithinPeriod()
        {
            DateTime now = DateTime.Now;
            return startDtm <= now && now < endDtm;
        }

        public TimeSpan remainTime()
        {
            return endDtm - DateTime.Now;
        }

        /// <summary>
        /// The list price less discountPercent, rounded down: 10% off 250 gives 225.
        /// </summary>
        public int getSalePrice(Product product)
        {
            return (int)(product.price * (100 - discountPercent) / 100);
        }
    }
}
