namespace BlackSurvival.Model
{
    /// <summary>
    /// A character on the battlefield.
    /// </summary>
    public class FieldCharacter
    {
        public int activeCharacterSkinType;
    }
}
