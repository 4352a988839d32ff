using UnityEngine;
using BlackSurvival.Model;

/// <summary>
/// One product inside the starter pack: its picture and amount.
/// </summary>
public class StarterPackItem : MonoBehaviour
{
	public UISprite sprItem;
	public UILabel lbAmount;

	/// <summary>
	/// Returns the product's line for the purchase popup, e.g. "Gold 500개".
	/// </summary>
	public string init(string productId, string amount, ProductType productType)
	{
		sprItem.spriteName = string.Format("Lobby_Shop_Item_{0}", productId);
		lbAmount.text = string.Format(productType.GetCountType(), amount);
		return string.Format("{0} {1}", LocalizationDB.Dynamic("Lobby_LUI/Shop_Item_Name/" + productId), lbAmount.text);
	}
}
