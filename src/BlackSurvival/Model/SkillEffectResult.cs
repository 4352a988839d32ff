namespace BlackSurvival.Model
{
    /// <summary>
    /// A specialty that worked during a fight (FightResult.effectedSpecialties), by its id.
    /// </summary>
    public class SkillEffectResult
    {
        public int specialty;
    }
}
