using System.Collections.Generic;
using BlackSurvival.Model;

/// <summary>
/// The shop's new products and the user's purchase histories, asked for again each time the product
/// list is; the On* events tell the screens when they arrive.
/// </summary>
public partial class Lobby_Product_Manager
{
	private List<UserApi.PurchaseHistoryEntry> purchaseHistories = new List<UserApi.PurchaseHistoryEntry>();

	public List<NewProduct> GetNewProducts
	{
		get { return newProducts; }
	}

	public List<PurchaseHistory> GetPurchaseHistories
	{
		get { return purchaseHistories.ConvertAll<PurchaseHistory>(x => x); }
	}

	public bool IsPurchasedProduct(string productId)
	{
		return purchaseHistories.Exists(x => x.productId == productId);
	}

	void Start()
	{
		OnUpdateAllProduct += GetShopLists;
	}

	private void GetShopLists()
	{
		RequestDelegate.request<ProductApi.NewProductsResult>(ProductApi.newProducts(), (err, res) =>
		{
			if (err != null)
			{
				ArchLogger.Error("[Lobby_Product_Manager.GetShopLists] {0}", err.message);
				return;
			}
			newProducts = res.newProducts ?? new List<NewProduct>();
			if (OnUpdateNewProducts != null) OnUpdateNewProducts();
		});

		RequestDelegate.request<UserApi.PurchaseHistoriesResult>(UserApi.purchaseHistories(LobbyResult.user.userNum), (err, res) =>
		{
			if (err != null)
			{
				ArchLogger.Error("[Lobby_Product_Manager.GetShopLists] {0}", err.message);
				return;
			}
			purchaseHistories = res.purchaseHistories ?? new List<UserApi.PurchaseHistoryEntry>();
			if (OnUpdatePurchaseHistories != null) OnUpdatePurchaseHistories();
		});
	}
}
