using System;
using System.Collections.Generic;
using BlackSurvival.Model;

/// <summary>
/// What the character detail asks of the product manager: buying a sold product, Live2D of the
/// user's skins, and the user's inventory goods (OnUpdateInven tells when they are loaded anew).
/// </summary>
public partial class Lobby_Product_Manager
{
	public event Action OnUpdateInven;

	private static List<InvenGoods> invenGoodsList = new List<InvenGoods>();

	/// <summary>
	/// Buys the product of that id. With updateOwnCharacters, a character the purchase gives joins
	/// the user's characters (or replaces the one of its class).
	/// </summary>
	public void PurchaseItem(Product product, Action<ProductApi.PurchaseResult> callback, bool updateOwnCharacters)
	{
		PurchaseItem(GameDB.product.Find(product.productId), result =>
		{
			Character character = result.purchaseResult != null ? result.purchaseResult.character : null;
			if (updateOwnCharacters && character != null && LobbyResult.charList != null)
			{
				int index = LobbyResult.charList.FindIndex(x => x.characterClass == character.characterClass);
				if (index < 0)
				{
					LobbyResult.charList.Add(character);
				}
				else
				{
					LobbyResult.charList[index] = character;
				}
			}

			if (callback != null)
			{
				callback(result);
			}
		});
	}

	/// <summary>
	/// Whether the user shows the Live2D model of that skin of theirs.
	/// </summary>
	public bool IsActiveLive2D(int skinType)
	{
		return GetOwnSkins.Exists(x => x.characterSkinType == skinType && x.activeLive2D);
	}

	public void ReplaceInven(List<InvenGoods> goodsList)
	{
		invenGoodsList = goodsList ?? new List<InvenGoods>();
		if (OnUpdateInven != null) OnUpdateInven();
	}

	/// <summary>
	/// Null when the user holds none of those goods.
	/// </summary>
	public InvenGoods GetInvenGoods(GoodsType goodsType, string subType)
	{
		return invenGoodsList.Find(x => x.goodsType == goodsType && x.subType == subType);
	}
}
