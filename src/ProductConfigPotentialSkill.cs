/*
 * Skill product entry with a skill id, a day count and a minimum league for purchase.
 */
using Newtonsoft.Json;
using BlackSurvival.Model;

public class ProductConfigPotentialSkill : ProductConfigData {
	[JsonProperty("pod")]
	public readonly int days;
	[JsonProperty("mpl")]
	public readonly League minimumPurchasableLeague;
	[JsonProperty("sid")]
	public readonly int skillId;
}
