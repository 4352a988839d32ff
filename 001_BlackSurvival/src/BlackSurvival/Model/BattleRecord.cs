namespace BlackSurvival.Model
{
    /// <summary>
    /// The user's battlefield challenge record (LobbyResult.battleRecord); the scripts read none of its fields yet.
    /// </summary>
    public class BattleRecord
    {
    }
}
