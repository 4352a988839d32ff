using System;

namespace BlackSurvival.Model
{
    public static class LeagueExtension
    {
        /// <summary>
        /// Every league below the carnivorous ones is herbivore, NONE (not placed yet) included.
        /// </summary>
        public static bool IsHerbivoreLeague(this League league)
        {
            return league < League.MASTER5;
        }

        public static bool IsTopLeague(this League league)
        {
            return league == League.MASTER1;
        }

        /// <summary>
        /// The next higher league; the top league stays where it is.
        /// </summary>
        public static League NextLeague(this League league)
        {
            foreach (League value in Enum.GetValues(typeof(League)))
            {
                if (value > league)
                {
                    return value;
                }
            }
            return league;
        }

        /// <summary>
        /// One icon per tier: the level digit of a carnivorous league is dropped, since the level
        /// is shown by LeagueData.LevelMarkSprite. MASTER3 gives "Common_League_MASTER".
        /// </summary>
        public static string GetIconName(this League league)
        {
            return "Common_League_" + league.ToString().TrimEnd('1', '2', '3', '4', '5');
        }

        public static int RewardGoldPercent(this League league)
        {
            LeagueData data = GameDB.league.Find(league);
            return data != null ? data.rewardGoldPercent : 0;
        }

        /// <summary>
        /// Normal-battle difficulties open to each league, lowest first (the leagues each
        /// difficulty names in NormalModeDifficutyExtension.GetLeagueDesc).
        /// </summary>
        public static NormalModeDifficulty[] GetDifficulty(this League league)
        {
            switch (league)
            {
                case League.NONE:
                case League.IRON:
                    return new[] { NormalModeDifficulty.Joiner };
                case League.BRONZE:
                    return new[] { NormalModeDifficulty.Joiner, NormalModeDifficulty.Beginner };
                case League.SILVER:
                case League.GOLD:
                    return new[] { NormalModeDifficulty.Beginner, NormalModeDifficulty.intermediate };
                case League.PLATINUM:
                    return new[] { NormalModeDifficulty.intermediate };
                case League.DIAMOND:
                    return new[] { NormalModeDifficulty.intermediate, NormalModeDifficulty.Master };
                default:
                    return new[] { NormalModeDifficulty.Master };
            }
        }
    }
}
