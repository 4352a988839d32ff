using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

public static partial class ProductApi
{
	/// <summary>
	/// The products the shop marks new.
	/// </summary>
	public static HttpRequest newProducts()
	{
		return ApiRequestHandler.Get<NewProductsResult>("/products/new");
	}

	public class NewProductsResult
	{
		public List<NewProduct> newProducts;
	}
}
