namespace BlackSurvival.Model
{
    /// <summary>
    /// The user's battlefield challenge record (LobbyResult.battleRecord).
    /// </summary>
    public class BattleRecord
    {
        public int playCount;
        public int winCount;
        public int killCount;
    }
}
