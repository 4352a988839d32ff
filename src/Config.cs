/*
 * Aliases ProductId codes as constants named for the shop slots. Because each is a const taken
 * from ProductId, those ProductId fields must be constants too. Slots 1 to 4 map to the 10, 100,
 * 24h and 240h boosters in that order, and the EXPRIENCE slots use the league boosters.
 */
using BlackSurvival.Model;

/// <summary>
/// Product ids the shop screens sell by name (the same codes as ProductId).
/// </summary>
public static class Config
{
	public const string PRODUCT_GOLD_1_GOLD_BOOSTER_ITEM_ID_1 = ProductId.goldBooster10;
	public const string PRODUCT_GOLD_2_GOLD_BOOSTER_ITEM_ID_2 = ProductId.goldBooster100;
	public const string PRODUCT_GOLD_3_GOLD_BOOSTER_ITEM_ID_3 = ProductId.goldBooster24h;
	public const string PRODUCT_GOLD_4_GOLD_BOOSTER_ITEM_ID_4 = ProductId.goldBooster240h;
	public const string PRODUCT_EXPRIENCE_1_BOOSTER_ITEM_ID_1 = ProductId.leagueBooster10;
	public const string PRODUCT_EXPRIENCE_2_BOOSTER_ITEM_ID_2 = ProductId.leagueBooster100;
	public const string PRODUCT_EXPRIENCE_3_BOOSTER_ITEM_ID_3 = ProductId.leagueBooster24h;
	public const string PRODUCT_EXPRIENCE_4_BOOSTER_ITEM_ID_4 = ProductId.leagueBooster240h;
	public const string PRODUCT_NICKNAME = ProductId.nickName;
	public const string PRODUCT_REVIVE = ProductId.revive1000;
}
