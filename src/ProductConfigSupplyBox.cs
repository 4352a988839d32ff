/*
 * Supply box product entry adding its supply box type under "sbt".
 */
using Newtonsoft.Json;
using BlackSurvival.Model;

public class ProductConfigSupplyBox : ProductConfigData {
	[JsonProperty("sbt")]
	public readonly SupplyBoxType supplyBoxType;
}
