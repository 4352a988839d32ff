namespace BlackSurvival.Model
{
    /// <summary>
    /// Kinds of product with their own reward image (ProductConfig).
    /// </summary>
    public enum ProductName
    {
        NONE,
        CHARACTER_PACK,
        STARTER_PACK,
    }
}
