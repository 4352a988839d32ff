using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The user's inventory of goods.
/// </summary>
public static partial class InvenApi
{
	public static HttpRequest Inven()
	{
		return ApiRequestHandler.Get<InvenResult>("/inven");
	}

	public class InvenResult
	{
		public List<InvenGoods> invenGoodsList;
	}
}
