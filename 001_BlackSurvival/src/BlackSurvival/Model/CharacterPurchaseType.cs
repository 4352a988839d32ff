namespace BlackSurvival.Model
{
    /// <summary>
    /// How a user holds a character. FREE and PURCHASED are owned for good (OWN is the same
    /// value as PURCHASED); TRIAL and LIMITED are lent for a while; NONE is not held, only sold
    /// (the later character list names it SHOP).
    /// The sort in LobbyCharacterDetail caps the value at PURCHASED, so the held kinds come first.
    /// </summary>
    public enum CharacterPurchaseType
    {
        NONE = 0,
        FREE = 1,
        PURCHASED = 2,
        OWN = PURCHASED,
        TRIAL = 3,
        LIMITED = 4,
        SHOP = NONE,
    }
}
