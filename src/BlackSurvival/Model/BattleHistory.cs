namespace BlackSurvival.Model
{
    /// <summary>
    /// One past battle (LobbyResult.battleHistoryList); the scripts read none of its fields.
    /// </summary>
    public class BattleHistory
    {
    }
}
