using System;
using UnityEngine;

namespace BlackSurvival.Model
{
    /// <summary>
    /// Goods held in the inventory: an amount, and an expiry for goods that last a while.
    /// </summary>
    public class InvenGoods : Goods
    {
        public int amount;
        public DateTime expireDtm;

        /// <summary>
        /// Only goods with an expiry can expire; expireDtm is left unset for the others.
        /// </summary>
        public bool isExpired()
        {
            return expireDtm != default(DateTime) && expireDtm <= DateTime.Now;
        }

        /// <summary>
        /// Currencies are shown on the lobby's top bar, not in the inventory.
        /// </summary>
        public bool isShowedInInven()
        {
            switch (goodsType)
            {
                case GoodsType.NONE:
                case GoodsType.GOLD:
                case GoodsType.GEM:
                case GoodsType.BEARPOINT:
                    return false;
            }
            return amount > 0;
        }

        /// <summary>
        /// A count as "x3"; goods counted in time show the time left instead.
        /// </summary>
        public string GetAmountText()
        {
            if (goodsType.GetAmountType() == AmountType.TIME)
            {
                TimeSpan remain = expireDtm - DateTime.Now;
                if (remain < TimeSpan.Zero)
                {
                    remain = TimeSpan.Zero;
                }
                return LocalizationDB.StringFormat("{0}일 {1}시간 남음", remain.Days, remain.Hours);
            }
            return string.Format("x{0}", amount);
        }

        public string GetName()
        {
            return LocalizationDB.IgnoreDynamic(string.Format("Goods/Name/{0}_{1}", goodsType, subType));
        }

        public string GetDesc()
        {
            return LocalizationDB.IgnoreDynamic(string.Format("Goods/Desc/{0}_{1}", goodsType, subType));
        }

        public UIAtlas GetSpriteAtlas()
        {
            return Resources.Load("Atlas/Common", typeof(UIAtlas)) as UIAtlas;
        }

        public string GetSpriteName()
        {
            if (string.IsNullOrEmpty(subType))
            {
                return goodsType.GetSpriteName();
            }
            return string.Format("{0}_{1}", goodsType.GetSpriteName(), subType);
        }
    }
}
