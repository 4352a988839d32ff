namespace BlackSurvival.Model
{
    /// <summary>
    /// CHARACTER_EXP_25 is the injection that adds 25 enhance experience to a character.
    /// </summary>
    public enum TicketType
    {
        NONE,
        CHARACTER_EXP_25,
    }
}
