namespace BlackSurvival.Model
{
    /// <summary>
    /// State of a character's skill in battle (FinishSkillDuration); the scripts read none of its fields.
    /// </summary>
    public class SkillStatus
    {
    }
}
