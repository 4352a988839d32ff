namespace BlackSurvival.Model
{
    /// <summary>
    /// Battle record of one character (LobbyResult.selectCharacterRecord).
    /// </summary>
    public class CharacterRecord
    {
        public int playCount;
        public int winCount;
        public int killCount;
    }
}
