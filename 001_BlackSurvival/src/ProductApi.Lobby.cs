using Neptune.Http;

public static partial class ProductApi
{
	public static HttpRequest purchase(string productId)
	{
		return ApiRequestHandler.Post<PurchaseResult>("/products/" + productId + "/purchase");
	}
}
