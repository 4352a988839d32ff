namespace BlackSurvival.Model
{
    /// <summary>
    /// A kind of goods; subType tells which one within goodsType (a booster type, a furniture
    /// code, a background number...).
    /// </summary>
    public class Goods
    {
        public GoodsType goodsType;
        public string subType;
    }
}
