using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The shop's products and the results of buying them.
/// </summary>
public static partial class ProductApi
{
	public static HttpRequest products()
	{
		return ApiRequestHandler.Get<ProductAllResult>("/products");
	}

	public class ProductAllResult
	{
		public List<Product> products;
	}

	/// <summary>
	/// purchaseResult for a bought product, provideResult for one handed out otherwise.
	/// </summary>
	public class PurchaseResult
	{
		public Purchase purchaseResult;
		public Purchase provideResult;
	}
}
