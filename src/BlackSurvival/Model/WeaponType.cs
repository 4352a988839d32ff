namespace BlackSurvival.Model
{
    /// <summary>
    /// Weapon families a character can be familiar with. RANDOM marks the familiarity a
    /// character gets at random (CharacterClassData.randomMasteryType).
    /// </summary>
    public enum WeaponType
    {
        NONE = 0,
        PUNCH = 1,
        BLADE = 2,
        BOW = 3,
        BLUNT = 4,
        GUN = 5,
        STAB = 6,
        THROW = 7,
        RANDOM = 8,
    }
}
