/*
 * Two float stats, filled by Newtonsoft from the JSON keys cto and ctd.
 */
using Newtonsoft.Json;

namespace BlackSurvival.Model
{
    public class RefreshStatus
    {
        [JsonProperty("cto")]
        public float CharacterOffence;

        [JsonProperty("ctd")]
        public float CharacterDefence;
    }
}
