/*
 * Skin product entry pairing a character class with a skin type.
 */
using Newtonsoft.Json;

public class ProductConfigCharacterSkin : ProductConfigData {
	[JsonProperty("cls")]
	public readonly int characterClass;
	[JsonProperty("ast")]
	public readonly int characterSkinType;
}
