/*
 * Roulette product whose "pmf" list pairs each goods key with a float value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BlackSurvival.Model;

public class PmfPair {
  public readonly Goods key;
  public readonly float value;
}

public class ProductConfigRoulette : ProductConfigData {
	[JsonProperty("pmf")]
	public readonly List<PmfPair> pmf;
}
