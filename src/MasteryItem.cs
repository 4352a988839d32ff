using UnityEngine;
using BlackSurvival.Model;

/// <summary>
/// One weapon mastery row of the character detail's stat view: type icon, total value, and a mark
/// when part of the value is the character's random mastery.
/// </summary>
public class MasteryItem : MonoBehaviour
{
	private UISprite typeIcon;
	private UILabel valueLabel;
	private GameObject randomMark;

	public static MasteryItem Create(Transform item)
	{
		MasteryItem masteryItem = item.GetComponent<MasteryItem>();
		if (masteryItem == null)
			return null;

		masteryItem.typeIcon = GameUtil.Bind<UISprite>(item, "Icon");
		masteryItem.valueLabel = GameUtil.Bind<UILabel>(item, "Value");
		masteryItem.randomMark = GameUtil.Bind<Transform>(item, "Random").gameObject;
		return masteryItem;
	}

	public void SetMasteryTooltip(bool isRandom, int characterNum)
	{
		randomMark.SetActive(isRandom);
	}

	/// <summary>
	/// Shows the whole part of base plus additional: 12.5 and 3 give "15".
	/// </summary>
	public void SetMasteryInfo(WeaponType weaponType, float baseValue, float additionalValue)
	{
		typeIcon.spriteName = weaponType.GetIconName();
		valueLabel.text = ((int)(baseValue + additionalValue)).ToString();
	}
}
