/// <summary>
/// Behaves like the base skill context, except that IsSpecialSound always reports false, so no
/// special sound is requested.
/// </summary>
public class CharacterSkillContext_BloodFest : CharacterSkillContext
{
    public CharacterSkillContext_BloodFest(CharacterSpecialtyData characterSpecialtyData) : base(characterSpecialtyData)
    {
    }

    // ブラッドフェストだけは、効果音なるからスペシャルスキルのエフェクトがなるスペシャルSoundを外させる.
    public override bool IsSpecialSound()
    {
        return false;
    }
}
