namespace BlackSurvival.Model
{
    /// <summary>
    /// Who a skill belongs to.
    /// </summary>
    public enum SkillHolder
    {
        NONE,
        CHARACTER,
        ITEM,
    }
}
