namespace BlackSurvival.Model
{
    /// <summary>
    /// What a finished battle gave the user. Each gained amount already includes its bonuses
    /// (boost, league, higher-battle, diary), which are also sent alone for display.
    /// </summary>
    public class BattleResult
    {
        public int playerCount;
        public int playerKillCount;
        public int monsterKillCount;

        public int gainedGold;
        public int boostBonusGold;
        public int leagueBonusGold;
        public int normalBattleBonusGold;
        public int gainedGem;
        public int gainedRankPoint;
        public int boostBonusRankPoint;
        public int bearpoint;
        public int boostBonusBearpoint;
        public int diaryBonusBearpoint;

        public int beforeExp;
        public int gainedExp;
        public int boostExp;
        public int maxExp;

        public League beforeLeague;
        public League afterLeague;
        public int carnivBattleTenCount;
        public bool isInMiniLeague;
        public int miniLeaguePoint;
    }
}
