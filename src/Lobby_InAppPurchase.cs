using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// Buying products paid in the app store (IAP). The store is told the products first
/// (InitPurchaseItem); a paid purchase is then handed to the game server, which gives the product.
/// </summary>
public partial class Lobby_InAppPurchase : MonoBehaviourInstance<Lobby_InAppPurchase>
{
	/// <summary>
	/// Tells the store the IAP products of the server's product list.
	/// </summary>
	public void InitPurchaseItem()
	{
		Lobby_Product_Manager.inst.GetAllProduct(res =>
		{
			if (res != null)
			{
				InAppStore.Initialize(res.products.FindAll(x => x.purchaseMethod == PurchaseMethod.IAP).ConvertAll(x => x.productId));
			}
		});
	}

	/// <summary>
	/// The store's price text, or the product's price in the table where the store has none.
	/// </summary>
	public string GetLocalizedPrice(string productId, int originalPrice)
	{
		ProductConfigData product = GameDB.product.Find(productId);
		return InAppStore.GetLocalizedPrice(productId) ?? (product != null ? product.originalPrice.ToString() : originalPrice.ToString("N0"));
	}

	/// <summary>
	/// False when the store does not know the product. Else the store is asked to charge the user;
	/// unpaid ends with an alert, paid asks the server to give the product, with the store's
	/// receipt, and then callback runs.
	/// </summary>
	public bool PurchaseItem(string productId, System.Action<ProductApi.PurchaseResult> callback = null)
	{
		if (!InAppStore.HasProduct(productId))
		{
			return false;
		}

		Lobby_Request_Manager.Instance.LoadingOn();
		InAppStore.Purchase(productId, (paid, receipt) =>
		{
			Lobby_Request_Manager.Instance.LoadingOff();

			if (!paid)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("구매 실패"), null);
				return;
			}

			Lobby_Product_Manager.inst.PurchaseItem(GameDB.product.Find(productId), result =>
			{
				Lobby_UIData_Refresher.Instance.RefreshUIDataInMainCurrency();
				if (callback != null) callback(result);
			}, receipt);
		});
		return true;
	}
}
