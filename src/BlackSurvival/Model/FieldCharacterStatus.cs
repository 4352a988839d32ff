namespace BlackSurvival.Model
{
    /// <summary>
    /// State of one character on the battlefield (BattleStatusResult); the scripts read none of its fields.
    /// </summary>
    public class FieldCharacterStatus
    {
    }
}
