namespace BlackSurvival.Model
{
    /// <summary>
    /// Battle record of one character (LobbyResult.selectCharacterRecord); the scripts read none
    /// of its fields yet.
    /// </summary>
    public class CharacterRecord
    {
    }
}
