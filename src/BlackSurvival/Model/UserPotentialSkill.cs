namespace BlackSurvival.Model
{
    /// <summary>
    /// A potential skill the user has unlocked.
    /// </summary>
    public class UserPotentialSkill
    {
        public int skillId;
    }
}
