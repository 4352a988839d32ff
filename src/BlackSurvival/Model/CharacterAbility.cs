namespace BlackSurvival.Model
{
    /// <summary>
    /// A character's abilities at one moment of a battle (StormwindResult); the scripts read none of its fields.
    /// </summary>
    public class CharacterAbility
    {
    }
}
