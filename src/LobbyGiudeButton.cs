using System;
using UnityEngine;

/// <summary>
/// A title button of the lobby's guide lists (the background stories): a tap calls back with the
/// button's property, whose optionNumber tells which entry it is.
/// </summary>
public class LobbyGiudeButton : MonoBehaviour
{
	private Action<ButtonProperty> onClick;
	private ButtonProperty property;

	public void CreateStoryButton(string title, Action<ButtonProperty> onClick, ButtonProperty property)
	{
		GameUtil.Bind<UILabel>(transform, "Label").text = title;
		this.onClick = onClick;
		this.property = property;
	}

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(property);
		}
	}
}
