using System;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The big popup's page for buying a skin: its name and price (the sale price while a promotion
/// runs) and a Buy button. The purchase result goes to the handler SetCharacterSkin was given.
/// </summary>
public class PurchaseView : MonoBehaviour
{
	private Product product;
	private Action<ProductApi.PurchaseResult> onPurchased;

	private void Awake()
	{
		EventDelegate.Add(GameUtil.Bind<UIButton>(transform, "Buy").onClick, OnClickBuy);
	}

	public void SetCharacterSkin(int skinType, Action<ProductApi.PurchaseResult> onPurchased)
	{
		product = GameDB.product.FindCharacterSkin(skinType);
		this.onPurchased = onPurchased;

		Promotion promotion = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetPromotion(product.productId);
		GameUtil.Bind<UILabel>(transform, "Name").text = LocalizationDB.CharacterSkinName(skinType);
		GameUtil.Bind<UILabel>(transform, "Price").text = promotion == null ? product.price.ToString() : promotion.getSalePrice(product).ToString();
		GameUtil.Bind<UISprite>(transform, "Price/Icon").spriteName = product.purchaseMethod.GetSpriteName();
	}

	public void Open()
	{
		Lobby_Panel<BigPopupControl>.inst.open(BigPopupCategory.PurchaseView);
	}

	private void OnClickBuy()
	{
		Lobby_Panel<BigPopupControl>.inst.close();
		MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(product, onPurchased, true);
	}
}
