/*
 * Two atlas kinds, COMMON and PRODUCT, with COMMON as 0.
 */
namespace BlackSurvival.Model
{
    public enum ImageAtlasType
    {
        COMMON,
        PRODUCT,
    }
}
