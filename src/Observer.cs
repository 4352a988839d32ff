using UnityEngine;

/// <summary>
/// The Observer scene's root: the in-game scene as watched by an observer, who drives no panel but
/// sees the watched character's enemies (Observer_EnemyUI) and the effects of what hits it
/// (Observer_Effect).
/// </summary>
public class Observer : Ingame
{
	protected override void CreatePanels()
	{
		GameObject damageNumber = GameUtil.Bind<DamageEffect>(transform, "DamageEffect").damageLabel.gameObject;
		damageNumber.SetActive(false);
		damageNumber.AddComponent<DeadTime>().deadTime = 1f;
		GameUtil.Bind<Observer_Effect>(transform, "Observer_Effect").Attack_Trap.SetActive(false);
		GameUtil.Bind<Observer_EnemyUI>(transform, "Observer_EnemyUI");
	}

	public override void OnMeetEnemy(BattleUserInfo info)
	{
		Observer_EnemyUI.inst.Appear(info);
	}

	public override void OnLeaveEnemy()
	{
		Observer_EnemyUI.inst.Disappear();
	}

	public override void OnTrap(int damage)
	{
		Observer_Effect.inst.OnStartTrapEffect(damage);
	}

	public override void OnKill(int count, bool isMonster)
	{
		Observer_EnemyUI.inst.OnStartKillEffect(count, isMonster);
	}
}
