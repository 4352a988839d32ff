/*
 * Booster product entry adding a booster type under JSON key "bt".
 */
using Newtonsoft.Json;

public class ProductConfigBooster : ProductConfigData {
	[JsonProperty("bt")]
	public readonly int boosterType;
}
