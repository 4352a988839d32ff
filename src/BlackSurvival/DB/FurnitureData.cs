namespace BlackSurvival.DB
{
    /// <summary>
    /// A furniture of the catalogue: the goods sub type it is sold as and its catalogue code.
    /// </summary>
    public class FurnitureData
    {
        public string subType;
        public string code;
    }
}
