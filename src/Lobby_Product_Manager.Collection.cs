using System.Collections.Generic;
using BlackSurvival.Model;

/// <summary>
/// What the collection's inventory view asks of the product manager: the user's inventory goods.
/// </summary>
public partial class Lobby_Product_Manager
{
	public List<InvenGoods> GetInvenGoodsList()
	{
		return invenGoodsList;
	}
}
