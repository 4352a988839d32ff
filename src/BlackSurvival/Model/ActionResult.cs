namespace BlackSurvival.Model
{
    /// <summary>
    /// Common part of the replies to a battle action (search, item use, observer action); the scripts read none of its fields.
    /// </summary>
    public class ActionResult
    {
    }
}
