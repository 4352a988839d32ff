using Neptune.Http;

public static partial class ProductApi
{
	/// <summary>
	/// An in-app product is posted with the store's receipt of its payment.
	/// </summary>
	public static HttpRequest purchase(string productId, string receipt = null)
	{
		return ApiRequestHandler.Post<PurchaseResult>("/products/" + productId + "/purchase", receipt == null ? null : new { receipt });
	}
}
