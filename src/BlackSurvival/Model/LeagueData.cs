using Newtonsoft.Json;

namespace BlackSurvival.Model
{
    /// <summary>
    /// A league of the league table: its level mark, point range, the rank points that reach its
    /// top, and its bonus gold.
    /// </summary>
    public class LeagueData
    {
        public League league;
        [JsonProperty("levelMarkSprite")]
        public string LevelMarkSprite;
        public string exp_range;
        public int rankPointUpperLimit;
        public int rewardGoldPercent;
    }
}
