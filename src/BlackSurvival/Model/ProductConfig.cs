/*
 * Gives the atlas and the sprite name for a product's reward picture. Only the two pack products
 * map to a sprite, through ProductId.
 */
using UnityEngine;

namespace BlackSurvival.Model
{
    /// <summary>
    /// Reward images of the products that have their own (the packs).
    /// </summary>
    public static class ProductConfig
    {
        public static UIAtlas GetAtlas(ProductName productName)
        {
            // Loads Atlas/Common from Resources, and the same atlas comes back for every product
            // name.
            return Resources.Load("Atlas/Common", typeof(UIAtlas)) as UIAtlas;
        }

        public static string GetSpriteName(ProductName productName)
        {
            switch (productName)
            {
                case ProductName.CHARACTER_PACK:
                    return ProductId.GetPackSpriteName(ProductId.characterPack);
                case ProductName.STARTER_PACK:
                    return ProductId.GetPackSpriteName(ProductId.starterPack);
            }
            // Any other product name gets an empty sprite name.
            return string.Empty;
        }
    }
}
