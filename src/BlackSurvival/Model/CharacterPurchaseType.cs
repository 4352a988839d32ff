namespace BlackSurvival.Model
{
    /// <summary>
    /// How a user holds a character. FREE and PURCHASED are owned for good; TRIAL and LIMITED are
    /// lent for a while; NONE is not held, only sold (the later character list names it SHOP).
    /// OWN is a kind of its own, which the debug grade change refuses like TRIAL.
    /// The sort in LobbyCharacterDetail caps the value at PURCHASED, so the held kinds come first.
    /// </summary>
    public enum CharacterPurchaseType
    {
        NONE = 0,
        FREE = 1,
        PURCHASED = 2,
        TRIAL = 3,
        LIMITED = 4,
        OWN = 5,
        SHOP = NONE,
    }
}
