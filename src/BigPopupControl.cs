using System;
using UnityEngine;

/// <summary>
/// The big popup of the later lobby: it shows one of its views (story, stats, purchase) at a time
/// over the screen, until its Close button is tapped.
/// </summary>
public class BigPopupControl : Lobby_Panel<BigPopupControl>
{
	protected override void _Awake()
	{
		GameUtil.Bind<LobbyStoryView>(transform, BigPopupCategory.StoryView.ToString());
		GameUtil.Bind<CharacterStatView>(transform, BigPopupCategory.CharacterStatView.ToString());
		GameUtil.Bind<PurchaseView>(transform, BigPopupCategory.PurchaseView.ToString());
		EventDelegate.Add(GameUtil.Bind<UIButton>(transform, "Close").onClick, close);
	}

	public void open(BigPopupCategory category)
	{
		foreach (BigPopupCategory view in Enum.GetValues(typeof(BigPopupCategory)))
		{
			GetBigPopupInst(view).SetActive(view == category);
		}
		open();
	}

	public GameObject GetBigPopupInst(BigPopupCategory category)
	{
		return transform.Find(category.ToString()).gameObject;
	}

	public T GetBigPopupInst<T>() where T : Component
	{
		return GetComponentInChildren<T>(true);
	}
}
