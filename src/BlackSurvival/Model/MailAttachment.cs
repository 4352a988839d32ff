namespace BlackSurvival.Model
{
    /// <summary>
    /// Goods attached to a mail: an amount of goodsType, or the product productId.
    /// </summary>
    public class MailAttachment
    {
        public GoodsType goodsType;
        public int amount;
        public string productId;
    }
}
