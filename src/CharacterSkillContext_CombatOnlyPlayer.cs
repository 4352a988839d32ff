/// <summary>
/// Narrows the base activation check so the skill fires only when there is no target or the target
/// is not flagged as a monster.
/// </summary>
public class CharacterSkillContext_CombatOnlyPlayer : CharacterSkillContext
{
    public CharacterSkillContext_CombatOnlyPlayer(CharacterSpecialtyData characterSpecialtyData) : base(characterSpecialtyData)
    {
    }

    public override bool CheckEnable(BattleUserInfo attackTarget)
    {
        // 基本発動条件が満たされて無い時は抜ける.
        if (!base.CheckEnable(attackTarget))
        {
            return false;
        }

        // 攻撃対象者が居ない場合は発動する.
        if (attackTarget == null)
        {
            return true;
        }

        // 攻撃対象が仲間だった時は、発動しない.
        if (attackTarget.isMonster)
        {
            // Any target with isMonster set is refused here, even though the base check already
            // passed.
            return false;
        }

        return true;
    }
}
