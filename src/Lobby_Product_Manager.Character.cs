using System.Collections.Generic;
using BlackSurvival.Model;

/// <summary>
/// The products the shop marks as new.
/// </summary>
public partial class Lobby_Product_Manager
{
	private List<NewProduct> newProducts = new List<NewProduct>();

	public bool IsNewProduct(string productId)
	{
		return newProducts.Exists(x => x.productId == productId);
	}
}
