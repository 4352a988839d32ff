/// <summary>
/// Uses the same activation filter as the combat-only context, accepting a null or non-monster
/// target once the base check passes, and reports its curse type as ENEMY.
/// </summary>
public class CharacterSkillContext_CursePlayer : CharacterSkillContext
{
    public CharacterSkillContext_CursePlayer(CharacterSpecialtyData characterSpecialtyData) : base(characterSpecialtyData)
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
            return false;
        }

        // Reached only for a non-null target whose isMonster flag is false.
        return true;
    }

    public override CurseType CheckCurseType()
    {
        return CurseType.ENEMY;
    }
}
