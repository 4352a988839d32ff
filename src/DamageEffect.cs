using UnityEngine;

/// <summary>
/// The damage number shown over the field: bold for a critical hit, red for a hit taken by the
/// player's own character. Its DeadTime turns it off again.
/// </summary>
public class DamageEffect : MonoBehaviourInstance<DamageEffect>
{
	public UILabel damageLabel;

	public void SetHitDamage(int damage, bool isCritical, bool isMine)
	{
		damageLabel.text = isCritical ? string.Format("[b]{0}[/b]", damage) : damage.ToString();
		damageLabel.color = isMine ? Color.red : Color.white;
		damageLabel.gameObject.SetActive(true);
	}
}
