using System;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// What the lobby scene holds for the later character screens: the menu with its character list
/// (closed), the character detail with its tooltips (closed), and the big popup (closed). It makes
/// the children that their scripts fill by child order (list rows and cards, skin cards, stat bars,
/// masteries, grade stars) and wires the buttons to their handlers with the ButtonProperty each
/// carries; children looked up by name are made when looked up.
/// </summary>
public static class LobbyCharacterScreens
{
	private const int LIST_ROWS = 4;
	private const int ROW_ITEMS = 5;
	private const int SKIN_CARDS = 4;
	private const int MASTERIES = 4;
	private const int STARS = 5;

	private static readonly string[] stats = { "Offence", "Defence", "Health", "Stamina" };
	private static readonly string[] tabs = { "ALL", "PUNCH", "BLUNT", "BLADE", "STAB", "THROW", "GUN", "BOW" };
	private static readonly string[] detailButtons = { "SkillFirst", "SkillSecond", "SkinInfomation", "Voice", "BackPage", "Diary", "Ability", "Entry", "Ads",
		"purchaseContainer/PurchaseGold", "purchaseContainer/PurchaseDiamond", "freeTrialContainer/PurchaseGold", "freeTrialContainer/PurchaseDiamond", "classContainer/Promotion" };

	public static CharacterContainerView Create(Transform parent)
	{
		CreateDetail(parent);

		GameObject menu = Child(parent, "Lobby_MainMenu");
		GameObject view = Child(menu.transform, "CharacterContainerView");
		view.SetActive(false);
		Transform rows = view.transform.Find("Table/WrapScrollView/WrapContent");
		for (int r = 0; r < LIST_ROWS; r++)
		{
			GameObject row = Child(rows, "Row" + r);
			for (int i = 0; i < ROW_ITEMS; i++)
			{
				Child(row.transform, "Item" + i).AddComponent<Lobby250Item>();
			}
			row.AddComponent<Lobby250ItemGroup>();
		}

		CharacterContainerView list = view.AddComponent<CharacterContainerView>();
		foreach (string tab in tabs)
		{
			WeaponType weaponType = tab == "ALL" ? WeaponType.NONE : (WeaponType)Enum.Parse(typeof(WeaponType), tab);
			Wire(view.transform.Find("Tab/" + tab), (int)weaponType, tab, list.OnTabChange);
		}
		menu.AddComponent<Lobby_MainMenu>();
		return list;
	}

	private static void CreateDetail(Transform parent)
	{
		GameObject detail = Child(parent, "LobbyCharacterDetail");
		foreach (string stat in stats)
		{
			detail.transform.Find("Stat/StatList/" + stat);
		}
		for (int i = 0; i < MASTERIES; i++)
		{
			detail.transform.Find("Stat/MasteryList/Mastery" + i);
		}
		for (int i = 0; i < SKIN_CARDS; i++)
		{
			detail.transform.Find("Skin/ListScroll/WrapContent/Skin" + i);
		}
		for (int i = 0; i < STARS; i++)
		{
			detail.transform.Find("Buttons/classContainer/StarContainer/Star" + i);
		}

		LobbyCharacterDetail panel = detail.AddComponent<LobbyCharacterDetail>();
		panel.skinTooltip.gameObject.SetActive(false);
		panel.skillTooltip.gameObject.SetActive(false);
		LobbyCharacterDetailButtons buttons = panel.Buttons;
		foreach (string button in detailButtons)
		{
			Wire(buttons.transform.Find(button), 0, button.Substring(button.IndexOf('/') + 1), buttons.OnClickButton);
		}
		Wire(buttons.transform.Find("ArrowLeft"), -1, "ArrowLeft", buttons.OnClickButton);
		Wire(buttons.transform.Find("ArrowRight"), 1, "ArrowRight", buttons.OnClickButton);
		detail.SetActive(false);

		GameObject popup = Child(parent, "BigPopupControl");
		popup.AddComponent<BigPopupControl>();
		popup.SetActive(false);
	}

	private static GameObject Child(Transform parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent, false);
		return child;
	}

	private static void Wire(Transform button, int optionNumber, string optionText, Action<ButtonProperty> handler)
	{
		ButtonProperty property = button.GetComponent<ButtonProperty>();
		property.optionNumber = optionNumber;
		property.optionText = optionText;
		EventDelegate.Add(button.GetComponent<UIButton>().onClick, () => handler(property));
	}
}
