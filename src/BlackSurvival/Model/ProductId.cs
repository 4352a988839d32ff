/*
 * Keeps the store product id strings as constants. It also resolves the two pack ids,
 * characterPack and starterPack, to a localized display name or an icon sprite name. Any other id
 * logs a warning and returns an empty string, so callers treat an empty result as "not a pack".
 */
using System;

using BlackSurvival.Model;

namespace BlackSurvival.Model
{
    public static class ProductId
    {
        public const string goldBooster10 = "GBGM001";
        public const string goldBooster100 = "GBGM002";
        public const string goldBooster24h = "GBGM003";
        public const string goldBooster240h = "GBGM004";
        public const string leagueBooster10 = "EBGM001";
        public const string leagueBooster100 = "EBGM002";
        public const string leagueBooster24h = "EBGM003";
        public const string leagueBooster240h = "EBGM004";
        public const string revive1000 = "RVIP001";
        public const string nickName = "NCGM001";
        public const string gold5600 = "GDGM001";
        public const string gold31500 = "GDGM002";
        public const string gold70000 = "GDGM003";        
        public const string gold154000 = "GDGM004";
        public const string gem250 = "GMIP001";
		public const string gem500 = "GMIP002";
		public const string gem1200 = "GMIP003";
		public const string gem2500 = "GMIP004";
		public const string gem6500 = "GMIP005";
		public const string gem14000 = "GMIP006";
        public const string starterPack = "PKIP001";
        public const string characterPack = "PKIP002";
        public const string bearPoint1170 = "BPPK001";
        public const string observer = "OBSE001";
        public const string inventoryExtender = "IEGD001";
        public const string iceBox = "SBGM003";


        public static string GetPackName(string productId)
        {
            // Equals is called on productId, so a null id throws before the warning is reached.
            if (productId.Equals(characterPack)) return LocalizationDB.Dynamic("캐릭터팩");
            else if (productId.Equals(starterPack)) return LocalizationDB.Dynamic("스타터팩");

            ArchLogger.Warning (string.Format ("[GetPackName] {0} is not Pack", productId));

            return string.Empty;
        }

        public static string GetPackSpriteName(string productId)
        {
            // Checks the same two ids as GetPackName. A new pack id has to be added to both
            // methods for its name and icon to resolve.
            if (productId.Equals(characterPack)) return "Lobby_Shop_Characterpack_Icon";
            else if (productId.Equals(starterPack)) return "Lobby_Shop_Startpack_Icon";

            ArchLogger.Warning(string.Format ("[GetPackSpriteName] {0} is not Pack", productId));

            return string.Empty;
        }
    }
}
