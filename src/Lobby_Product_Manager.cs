using System;
using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The shop's products as the server lists them (prices, promotions), what the user owns, and
/// buying with gold or gems. Screens listen to the On* events to redraw when these change.
/// </summary>
public partial class Lobby_Product_Manager : MonoBehaviourInstance<Lobby_Product_Manager>
{
	public event Action OnUpdateAllProduct;
	public event Action OnUpdateNewProducts;
	public event Action OnUpdatePromotions;
	public event Action OnUpdatePurchaseHistories;

	private List<Product> allProducts = new List<Product>();

	private List<Character> ownCharacters = new List<Character>();
	private List<Character> ownCharactersFrom = new List<Character>();

	/// <summary>
	/// The characters of LobbyResult.charList that the user has (free, bought, trial, ...: all but
	/// NONE). The list is made anew when those entries of charList change, and kept otherwise, so an
	/// entry a screen replaces in it stays replaced.
	/// </summary>
	public List<Character> GetOwnCharacters
	{
		get
		{
			List<Character> owned = LobbyResult.charList == null ? new List<Character>() : LobbyResult.charList.FindAll(x => x.characterPurchaseType != CharacterPurchaseType.NONE);
			if (owned.Count != ownCharactersFrom.Count || owned.Exists(x => !ownCharactersFrom.Contains(x)))
			{
				ownCharactersFrom = owned;
				ownCharacters = new List<Character>(owned);
			}
			return ownCharacters;
		}
	}

	public List<CharacterSkin> GetOwnSkins
	{
		get { return LobbyResult.skinList == null ? new List<CharacterSkin>() : LobbyResult.skinList.FindAll(x => x.owned); }
	}

	public List<Product> GetAllPromotion
	{
		get { return allProducts.FindAll(x => x.promotion != null && x.promotion.IsWithinPeriod()); }
	}

	/// <summary>
	/// Asks the server for the product list. The callback runs in any case, with null when the
	/// request failed (the earlier list is kept then).
	/// </summary>
	public void GetAllProduct(Action<ProductApi.ProductAllResult> callback)
	{
		RequestDelegate.request<ProductApi.ProductAllResult>(ProductApi.products(), (err, res) =>
		{
			if (res != null && res.products != null)
			{
				allProducts = res.products;
				if (OnUpdateAllProduct != null) OnUpdateAllProduct();
				if (OnUpdatePromotions != null) OnUpdatePromotions();
			}
			else if (err != null)
			{
				ArchLogger.Error("[Lobby_Product_Manager.GetAllProduct] {0}", err.message);
			}

			if (callback != null)
			{
				callback(res);
			}
		});
	}

	public bool IsExistPromotion(string productId)
	{
		return GetPromotion(productId) != null;
	}

	/// <summary>
	/// The server's entry of the product, with its sale price; null when the list lacks it.
	/// </summary>
	public Product GetSaleProduct(string productId)
	{
		return allProducts.Find(x => x.productId == productId);
	}

	/// <summary>
	/// The product's promotion while it runs, else null.
	/// </summary>
	public Promotion GetPromotion(string productId)
	{
		Product product = GetSaleProduct(productId);
		if (product == null || product.promotion == null || !product.promotion.IsWithinPeriod())
		{
			return null;
		}
		return product.promotion;
	}

	/// <summary>
	/// Buys a product on the server. An in-app (IAP) product goes to the store first, through
	/// Lobby_InAppPurchase, and reaches the server only once paid, with the store's receipt. On
	/// success the price the server took is paid from the user's gold or gems, a gold or gem
	/// product adds its amount, the skins the answer gives replace those of LobbyResult.skinList,
	/// and callback runs; on failure an alert shows the server's message and callback does not run.
	/// </summary>
	public void PurchaseItem(ProductConfigData product, Action<ProductApi.PurchaseResult> callback, string receipt = null)
	{
		if (product.purchaseMethod == PurchaseMethod.IAP && receipt == null)
		{
			if (!Lobby_InAppPurchase.inst.PurchaseItem(product.productId, callback))
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("상품정보를 찾을 수 없습니다."), null);
			}
			return;
		}

		Lobby_Request_Manager.Instance.LoadingOn();
		RequestDelegate.request<ProductApi.PurchaseResult>(ProductApi.purchase(product.productId, receipt), (err, res) =>
		{
			Lobby_Request_Manager.Instance.LoadingOff();

			if (res == null)
			{
				ArchLogger.Error("[Lobby_Product_Manager.PurchaseItem] {0} : {1}", product.productId, err != null ? err.message : string.Empty);
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err != null && !string.IsNullOrEmpty(err.message) ? err.message : LocalizationDB.Dynamic("상품정보를 찾을 수 없습니다."), null);
				return;
			}

			Purchase purchase = res.purchaseResult ?? res.provideResult;
			int spent = purchase != null ? (int)purchase.spentAmount : 0;
			switch (product.purchaseMethod)
			{
			case PurchaseMethod.GOLD: LobbyResult.user.gold -= spent; break;
			case PurchaseMethod.GEM: LobbyResult.user.gem -= spent; break;
			}
			switch (product.productType)
			{
			case ProductType.GOLD: LobbyResult.user.gold += product.originalAmount; break;
			case ProductType.GEM: LobbyResult.user.gem += product.originalAmount; break;
			}
			if (purchase != null && purchase.characterSkins != null && LobbyResult.skinList != null)
			{
				LobbyResult.skinList.RemoveAll(x => purchase.characterSkins.Exists(s => s.characterSkinType == x.characterSkinType));
				LobbyResult.skinList.AddRange(purchase.characterSkins);
			}

			if (OnUpdatePurchaseHistories != null) OnUpdatePurchaseHistories();

			if (callback != null)
			{
				callback(res);
			}
		});
	}
}
