using System.Collections.Generic;
using UnityEngine;

namespace BlackSurvival.DB
{
    /// <summary>
    /// Items of the game table (Resources/GameDB/item) and how they combine.
    /// </summary>
    public class ItemDB
    {
        public class Model
        {
            public List<ItemData> item = new List<ItemData>();
        }

        private readonly Model model;

        public ItemDB(Model model)
        {
            this.model = model;
        }

        public ItemData Find(int code)
        {
            return model.item.Find(x => x.code == code);
        }

        public string GetItemName(int code)
        {
            ItemData data = Find(code);
            return data != null ? data.GetItemName() : string.Empty;
        }

        /// <summary>
        /// The item made of these two, in either order; null when they make nothing.
        /// </summary>
        public ItemData Combine(int item1, int item2)
        {
            return model.item.Find(x => (x.material1 == item1 && x.material2 == item2) || (x.material1 == item2 && x.material2 == item1));
        }

        public Texture2D GetIconTexture(int code)
        {
            return Resources.Load<Texture2D>(string.Format("Texture/Item/{0}", code));
        }
    }
}
