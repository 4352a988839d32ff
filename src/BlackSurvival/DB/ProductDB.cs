/*
 * ProductDB answers shop lookups over the lists of a Model it keeps by reference, so changes to
 * those lists show in later lookups. Each lookup is a linear search that returns the first entry
 * that matches, or null when none does. Find searches every product list in a fixed order. The
 * revive and promote lookups try the exact character class first and then fall back to class 0.
 * The furniture catalogue is searched only by FindFurniture.
 */
using System.Collections.Generic;
using BlackSurvival.Model;

namespace BlackSurvival.DB
{
    /// <summary>
    /// The shop's products of the game table (Resources/GameDB/product), one list per kind of
    /// product config, and the furniture catalogue.
    /// </summary>
    public class ProductDB
    {
        /// <summary>
        /// Every list starts empty, so a kind of product the table leaves out gives null from its
        /// lookups rather than an exception.
        /// </summary>
        public class Model
        {
            public List<ProductConfigData> basic = new List<ProductConfigData>();
            public List<ProductConfigCharacter> character = new List<ProductConfigCharacter>();
            public List<ProductConfigCharacterSkin> characterSkin = new List<ProductConfigCharacterSkin>();
            public List<ProductConfigPack> pack = new List<ProductConfigPack>();
            public List<ProductConfigBooster> booster = new List<ProductConfigBooster>();
            public List<ProductConfigSupplyBox> supplyBox = new List<ProductConfigSupplyBox>();
            public List<ProductConfigPotentialSkill> potentialSkill = new List<ProductConfigPotentialSkill>();
            public List<ProductConfigRoulette> roulette = new List<ProductConfigRoulette>();
            /// <summary>
            /// Furniture entries are not ProductConfigData, which is why Find leaves this list out.
            /// </summary>
            public List<FurnitureData> furniture = new List<FurnitureData>();
        }

        private readonly Model model;

        public ProductDB(Model model)
        {
            this.model = model;
        }

        /// <summary>
        /// Hands out the model's own list, not a copy, so a caller that changes it changes what
        /// later lookups see.
        /// </summary>
        public List<ProductConfigPotentialSkill> potentialSkill
        {
            get { return model.potentialSkill; }
        }

        /// <summary>
        /// Any product with this id, whatever its kind; null when there is none.
        /// </summary>
        public ProductConfigData Find(string productId)
        {
            // The order of this array decides which entry wins when two lists hold the same
            // productId: basic is checked before character, character before characterSkin, and so
            // on. Each typed list fits this array through IEnumerable covariance.
            foreach (IEnumerable<ProductConfigData> list in new IEnumerable<ProductConfigData>[] { model.basic, model.character, model.characterSkin, model.pack, model.booster, model.supplyBox, model.potentialSkill, model.roulette })
            {
                foreach (ProductConfigData data in list)
                {
                    if (data.productId == productId)
                    {
                        return data;
                    }
                }
            }
            return null;
        }

        public ProductConfigData FindBasicProduct(string productId)
        {
            return model.basic.Find(x => x.productId == productId);
        }

        public ProductConfigData FindBasicProduct(ProductType productType)
        {
            return model.basic.Find(x => x.productType == productType);
        }

        public ProductConfigBooster FindBooster(string productId)
        {
            return model.booster.Find(x => x.productId == productId);
        }

        public ProductConfigSupplyBox FindSupplyBox(SupplyBoxType supplyBoxType)
        {
            // Also requiring SUPPLY_BOX skips entries of other product types that share the same
            // supplyBoxType.
            return model.supplyBox.Find(x => x.productType == ProductType.SUPPLY_BOX && x.supplyBoxType == supplyBoxType);
        }

        /// <summary>
        /// The battle item sold as that product type (the inventory extender).
        /// </summary>
        public ProductConfigSupplyBox FindSupplyBox(ProductType productType)
        {
            // Only the product type is compared, so the first supply-box entry of that type is
            // returned, whatever its supplyBoxType.
            return model.supplyBox.Find(x => x.productType == productType);
        }

        public ProductConfigPack FindPack(string productId)
        {
            return model.pack.Find(x => x.productId == productId);
        }

        public bool IsPack(string productId)
        {
            return FindPack(productId) != null;
        }

        public ProductConfigRoulette FindRoulette(string productId)
        {
            return model.roulette.Find(x => x.productId == productId);
        }

        public ProductConfigCharacterSkin FindCharacterSkin(int characterSkinType)
        {
            return model.characterSkin.Find(x => x.characterSkinType == characterSkinType);
        }

        public ProductConfigCharacterSkin FindCharacterSkin(string productId)
        {
            return model.characterSkin.Find(x => x.productId == productId);
        }

        private ProductConfigCharacter FindCharacter(ProductType productType, int characterClass, PurchaseMethod purchaseMethod)
        {
            // Class, product type and currency must all match, so a class sold for GEM alone gives
            // null for GOLD.
            return model.character.Find(x => x.productType == productType && x.characterClass == characterClass && x.purchaseMethod == purchaseMethod);
        }

        /// <summary>
        /// The character sold for that currency, as a product.
        /// </summary>
        public Product FindCharacter(int characterClass, PurchaseMethod purchaseMethod)
        {
            return FindCharacter(ProductType.CHARACTER, characterClass, purchaseMethod);
        }

        public ProductConfigCharacter FindCharacterGem(int characterClass)
        {
            return FindCharacter(ProductType.CHARACTER, characterClass, PurchaseMethod.GEM);
        }

        public ProductConfigCharacter FindCharacterGem(string productId)
        {
            // A product id sold for another currency gives null here even though FindCharacterPack
            // would find it.
            return model.character.Find(x => x.productId == productId && x.purchaseMethod == PurchaseMethod.GEM);
        }

        public ProductConfigCharacter FindCharacterGold(int characterClass)
        {
            return FindCharacter(ProductType.CHARACTER, characterClass, PurchaseMethod.GOLD);
        }

        /// <summary>
        /// A character product named in a pack.
        /// </summary>
        public ProductConfigCharacter FindCharacterPack(string productId)
        {
            // Only the id is compared, so the first character entry with this id is returned,
            // whatever its product type or currency.
            return model.character.Find(x => x.productId == productId);
        }

        /// <summary>
        /// Reviving a character of that grade; a product for class 0 serves every class.
        /// </summary>
        public ProductConfigCharacter FindCharacterRecover(int characterClass, int characterGrade)
        {
            return FindByGrade(ProductType.CHARACTER_RECOVER, characterClass, characterGrade);
        }

        /// <summary>
        /// The revive product of the later screens, one price for every character.
        /// </summary>
        public Product FindCharacterRecover()
        {
            // Class and grade are ignored, so this returns the first CHARACTER_RECOVER entry in
            // table order.
            return model.character.Find(x => x.productType == ProductType.CHARACTER_RECOVER);
        }

        /// <summary>
        /// Promoting a character to that grade; a product for class 0 serves every class.
        /// </summary>
        public ProductConfigCharacter FindCharacterEnhance(int characterClass, int characterGrade)
        {
            return FindByGrade(ProductType.CHARACTER_ENHANCE, characterClass, characterGrade);
        }

        private ProductConfigCharacter FindByGrade(ProductType productType, int characterClass, int characterGrade)
        {
            // The grade must match in both passes. For example, class 7 at grade 3 first looks for
            // an entry with class 7 and grade 3. If there is none, it takes the class 0 entry for
            // grade 3. If that is missing too, the result is null, and it never falls back to
            // another grade.
            return model.character.Find(x => x.productType == productType && x.characterGrade == characterGrade && x.characterClass == characterClass)
                ?? model.character.Find(x => x.productType == productType && x.characterGrade == characterGrade && x.characterClass == 0);
        }

        /// <summary>
        /// The furniture of that goods sub type; null when the catalogue has none.
        /// </summary>
        public FurnitureData FindFurniture(string subType)
        {
            // When several entries share a sub type, the first one in catalogue order is returned.
            return model.furniture.Find(x => x.subType == subType);
        }
    }
}
