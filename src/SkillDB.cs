/*
 * Skill lookup table built from a model's skill records, with helpers that return display strings,
 * the icon or the holder for a skill id. Every helper does a linear search for the first record
 * with that id. When no record matches, it returns an empty string, or SkillHolder.NONE for the
 * holder.
 */
using System.Collections.Generic;
using BlackSurvival.Model;

public class SkillDB : Singleton<SkillDB>
{
    public readonly List<SkillData> skillData;

    public SkillDB()
    {
        skillData = new List<SkillData>();
    }

    /// <summary>
    /// The model's list object is kept by reference, so later changes to model.skillData show up
    /// here.
    /// </summary>
    public SkillDB(Model model)
    {
        skillData = model.skillData;
    }

    public SkillData Find(int id)
    {
        return skillData.Find(data => data.id == id);
    }

    public string GetColorName(int id)
    {
        var data = Find(id);
        if (data != null)
        {
            return data.GetColorName();
        }

        return string.Empty;
    }

    public string GetName(int id)
    {
        // A null name returned by the record also becomes an empty string, whereas GetColorName
        // and GetDesc pass the record's result through unchanged.
        return Find(id)?.GetName()?? string.Empty;
    }

    public string GetTooltipName(int id)
    {
        // The tooltip text comes from the record's case-by-case name, not from GetName.
        return Find(id)?.GetCaseByCaseName()?? string.Empty;
    }
    
    public string GetDesc(int id)
    {
        var data = Find(id);
        if (data != null)
        {
            return data.GetDesc();
        }

        return string.Empty;
    }

    public string GetIconSprite(int id)
    {
        var data = Find(id);
        if (data == null)
        {
            return string.Empty;
        }

        return data.GetIconSprite();
    }

    public SkillHolder GetHolder(int id)
    {
        var data = Find(id);
        if (data == null)
        {
            return SkillHolder.NONE;
        }
        return data.holder;
    }

    public class Model
    {
        public List<SkillData> skillData;
    }
}
