using System.Collections.Generic;
using BlackSurvival.Model;

namespace BlackSurvival.DB
{
    /// <summary>
    /// Leagues of the game table (Resources/GameDB/league), NONE included.
    /// </summary>
    public class LeagueDB
    {
        public class Model
        {
            public List<LeagueData> league = new List<LeagueData>();
        }

        private readonly Model model;

        public LeagueDB(Model model)
        {
            this.model = model;
        }

        public LeagueData Find(League league)
        {
            return model.league.Find(x => x.league == league);
        }

        public string GetLevelMarkSprite(League league)
        {
            LeagueData data = Find(league);
            return data != null ? data.LevelMarkSprite : string.Empty;
        }

        /// <summary>
        /// The point to show: the server sends rank points to carnivorous users and experience to
        /// herbivore ones in the same field, ready to show.
        /// </summary>
        public int GetPointFromServer(bool isCarnivorous, int leaguePoint)
        {
            return leaguePoint;
        }
    }
}
