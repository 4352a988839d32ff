/*
 * Holds a purchase response read from JSON with short keys. It covers roulette rewards, the spent
 * amount, any granted character and skins, and nested Purchase results in packResult.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace BlackSurvival.Model
{
    public class Purchase
    {
        [JsonProperty("ehc")]
        public bool enhanced;

        [JsonProperty("rlr")]
        public List<RouletteReward> rouletteRewards;

        [JsonProperty("spa")]
        public float spentAmount;

        [JsonProperty("cha")]
        public Character character;

        [JsonProperty("csk")]
        public List<CharacterSkin> characterSkins;

        [JsonProperty("prt")]
        public List<Purchase> packResult;

        public Purchase()
        { }
    }
}
