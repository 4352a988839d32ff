/*
 * Pack product entry listing its contained products as string identifiers.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class ProductConfigPack : ProductConfigData {
	[JsonProperty("pds")]
	public readonly List<string> products;
}
