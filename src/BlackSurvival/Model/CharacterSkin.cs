namespace BlackSurvival.Model
{
    /// <summary>
    /// A skin of a character class and whether the user owns it.
    /// </summary>
    public class CharacterSkin
    {
        public long characterNum;
        public int characterClass;
        public int characterSkinType;
        public bool owned;
        public bool activeLive2D;

        public bool IsSameChracter(int characterClass)
        {
            return this.characterClass == characterClass;
        }
    }
}
