using UnityEngine;

/// <summary>
/// One entry of the shop home's new and sale lists: a character, skin or pack picture with its name
/// and price. A tap runs the callback given to setCallback.
/// </summary>
public class ShopHomeSkinObject : MonoBehaviour
{
	public UITexture texProduct;
	public UITexture texSubProduct;
	public UILabel lbName;
	public UILabel lbPrice;
	public UILabel lbSalePrice;
	public GameObject objOwned;
	public GameObject newTag;
	public GameObject saleTag;
	public UILabel saleTagLabel;
	public UIButton button;

	string price = string.Empty;

	public ShopHomeSkinObject Init(Texture texture, string name, string price, bool isOwn)
	{
		return Init(texture, null, name, price, isOwn);
	}

	/// <summary>
	/// A pack shows its character and its skin; other products leave the second picture empty.
	/// </summary>
	public ShopHomeSkinObject Init(Texture texture, Texture subTexture, string name, string price, bool isOwn)
	{
		this.price = price;
		texProduct.mainTexture = texture;
		texSubProduct.mainTexture = subTexture;
		texSubProduct.gameObject.SetActive(subTexture != null);
		lbName.text = name;
		lbPrice.text = price;
		objOwned.SetActive(isOwn);
		newTag.SetActive(false);
		saleTag.SetActive(false);
		lbSalePrice.gameObject.SetActive(false);
		return this;
	}

	public void setCallback(EventDelegate.Callback callback)
	{
		EventDelegate.Set(button.onClick, callback);
	}

	public void setNewProduct(bool isNew)
	{
		newTag.SetActive(isNew);
	}

	/// <summary>
	/// Shows the sale price beside the struck-out price, and the discount tag when showTag is set.
	/// An owned product keeps its "owned" text and shows no sale.
	/// </summary>
	public void setSaleProduct(bool showTag, float salePrice, int discountPercent, bool isOwned)
	{
		if (isOwned || discountPercent <= 0)
		{
			saleTag.SetActive(false);
			lbSalePrice.gameObject.SetActive(false);
			lbPrice.text = price;
			return;
		}

		saleTag.SetActive(showTag);
		saleTagLabel.text = string.Format("-{0}%", discountPercent);
		lbPrice.text = string.Format("[s]{0}[/s]", price);
		lbSalePrice.gameObject.SetActive(true);
		lbSalePrice.text = ((int)salePrice).ToString();
	}
}
