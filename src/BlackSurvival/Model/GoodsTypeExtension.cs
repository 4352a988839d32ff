namespace BlackSurvival.Model
{
    /// <summary>
    /// Names, icons and amount templates of goods. Types without a case get empty text, or a
    /// bare "{0}" for the amount template.
    /// </summary>
    public static class GoodsTypeExtension
    {
        public static string GetName(this GoodsType goodsType)
        {
            switch (goodsType)
            {
                case GoodsType.GOLD: return LocalizationDB.Dynamic("골드");
                case GoodsType.GEM: return LocalizationDB.Dynamic("보석");
                case GoodsType.BEARPOINT: return LocalizationDB.Dynamic("곰포인트");
                case GoodsType.BOOSTER:
                case GoodsType.BOOSTER_DURATION: return LocalizationDB.Dynamic("부스터");
                case GoodsType.TICKET: return LocalizationDB.Dynamic("티켓");
                case GoodsType.FURNITURE: return LocalizationDB.Dynamic("가구");
                case GoodsType.BACKGROUND: return LocalizationDB.Dynamic("배경");
                case GoodsType.CHARACTER: return LocalizationDB.Dynamic("캐릭터");
                case GoodsType.CHARACTER_SKIN: return LocalizationDB.Dynamic("스킨");
                case GoodsType.POTENTIAL_SKILL: return LocalizationDB.Dynamic("재능");
            }
            return string.Empty;
        }

        /// <summary>
        /// Amount template: bear points count in points, other goods in pieces.
        /// </summary>
        public static string GetPoint(this GoodsType goodsType)
        {
            switch (goodsType)
            {
                case GoodsType.BEARPOINT: return LocalizationDB.Dynamic("{0}점");
                case GoodsType.GOLD:
                case GoodsType.GEM:
                case GoodsType.TICKET: return LocalizationDB.Dynamic("{0}개");
            }
            return "{0}";
        }

        /// <summary>
        /// Kind of mail shown beside its age: an attachment makes it a gift, none a notice.
        /// </summary>
        public static string GetMailTypeDesc(this GoodsType goodsType)
        {
            if (goodsType == GoodsType.NONE)
            {
                return LocalizationDB.Dynamic("알림");
            }
            return LocalizationDB.Dynamic("선물");
        }

        /// <summary>
        /// Duration boosters are held for a time, every other goods by count.
        /// </summary>
        public static AmountType GetAmountType(this GoodsType goodsType)
        {
            return goodsType == GoodsType.BOOSTER_DURATION ? AmountType.TIME : AmountType.COUNT;
        }

        /// <summary>
        /// Icon of a reward mail carrying the goods.
        /// </summary>
        public static string GetMailSpriteName(this GoodsType goodsType)
        {
            return "Common_Mail_Icon_" + goodsType;
        }

        public static string GetSpriteName(this GoodsType goodsType)
        {
            switch (goodsType)
            {
                case GoodsType.GOLD: return "Common_Icon_Gold";
                case GoodsType.GEM: return "Common_Gem";
                case GoodsType.BEARPOINT: return "Common_Icon_Bearpoint";
            }
            return "Common_Icon_" + goodsType;
        }

        /// <summary>
        /// Icon of the goods in the LobbyUI_4th atlas.
        /// </summary>
        public static string GetLobby4thSprite(this GoodsType goodsType)
        {
            return "Lobby_4th_Icon_" + goodsType;
        }
    }
}
