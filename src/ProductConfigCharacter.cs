/*
 * Character product entry adding class and grade codes to shared fields.
 */
using Newtonsoft.Json;

public class ProductConfigCharacter : ProductConfigData {
	[JsonProperty("cls")]
	public readonly int characterClass;
  [JsonProperty("crd")]
  public readonly int characterGrade;
}
