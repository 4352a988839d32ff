/*
 * Shared product fields read from short JSON keys, extended by each product-config subclass.
 */
using Newtonsoft.Json;
using BlackSurvival.Model;

public class ProductConfigData {
  [JsonProperty("pn")]
  public readonly string name;
  [JsonProperty("pid")]
  public readonly string productId;
  [JsonProperty("pt")]
  public readonly ProductType productType;
  [JsonProperty("pri")]
  public readonly float originalPrice;
  [JsonProperty("qtt")]
  public readonly int originalAmount;

  [JsonProperty("pm")]
  public readonly PurchaseMethod purchaseMethod;

  /// <summary>
  /// Only field here not readonly, so it can be reassigned.
  /// </summary>
  [JsonProperty("iap")]
  public string iapProductId;
}
