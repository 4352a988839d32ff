using System;
using UnityEngine;

/// <summary>
/// A card of the later lobby's lists: a character (name, picture, stars, owned or trial, dead
/// countdown) or a skin (name, picture, price or state). A tap on it calls the handler given to
/// SetOnClickEvent with the card's ButtonProperty.
/// </summary>
public class Lobby250Item : MonoBehaviour
{
	private Action<ButtonProperty> onClick;

	private static readonly string[] marks = { "Grade", "Trial", "Live2D", "DeadMark", "Tag", "Discount", "Frame", "Price" };

	public Lobby250Item CreateCharacterCard(string name, Texture2D texture, int grade, bool isOwned, bool isTrial, bool isLive2D, Rect rect)
	{
		SetCard(name, texture, isOwned, isLive2D);
		Label("Grade").text = grade.ToString();
		Mark("Grade").SetActive(true);
		Mark("Trial").SetActive(isTrial);
		return this;
	}

	public Lobby250Item CreateCharacterSkinCard(string name, Texture2D texture, string price, string priceSpriteName, Rect rect, bool existLive2D, bool own, Color frameColor)
	{
		SetCard(name, texture, own, existLive2D);
		Label("Price").text = price;
		GameUtil.Bind<UISprite>(transform, "Price/Icon").spriteName = priceSpriteName;
		Mark("Price").SetActive(true);
		AddColorFrame(frameColor);
		return this;
	}

	/// <summary>
	/// The countdown shows only while the character has recovery time left.
	/// </summary>
	public Lobby250Item AddDeadMark(double toNormalRemainSeconds)
	{
		Mark("DeadMark").SetActive(toNormalRemainSeconds > 0);
		if (toNormalRemainSeconds > 0)
		{
			GameUtil.Bind<CharacterDeadMark>(transform, "DeadMark").StartDeadMark((long)toNormalRemainSeconds, null);
		}
		return this;
	}

	public Lobby250Item AddTag(int discountPercent)
	{
		Label("Tag").text = string.Format("{0}%", discountPercent);
		Mark("Tag").SetActive(true);
		return this;
	}

	public Lobby250Item AddDiscount(int salePrice)
	{
		Label("Discount").text = salePrice.ToString();
		Mark("Discount").SetActive(true);
		return this;
	}

	public Lobby250Item AddColorFrame(Color color)
	{
		GameUtil.Bind<UISprite>(transform, "Frame").color = color;
		Mark("Frame").SetActive(true);
		return this;
	}

	/// <summary>
	/// Whether the user shows the skin's Live2D model.
	/// </summary>
	public Lobby250Item HaveLive2D(bool activeLive2D)
	{
		GameUtil.Bind<UISprite>(transform, "Live2D").GrayScale(!activeLive2D);
		return this;
	}

	public void SetOnClickEvent(Action<ButtonProperty> callback, string text = "", int param = 0)
	{
		ButtonProperty property = GetComponent<ButtonProperty>();
		property.optionText = text;
		property.optionNumber = param;
		onClick = callback;
	}

	public void reset()
	{
		onClick = null;
		Label("Name").text = string.Empty;
		GameUtil.Bind<UITexture>(transform, "Texture").mainTexture = null;
		foreach (string mark in marks)
		{
			Mark(mark).SetActive(false);
		}
	}

	private void OnClick()
	{
		if (onClick != null)
		{
			onClick(GetComponent<ButtonProperty>());
		}
	}

	/// <summary>
	/// A card the user doesn't own is grey.
	/// </summary>
	private void SetCard(string name, Texture2D texture, bool own, bool live2D)
	{
		reset();
		Label("Name").text = name;
		UITexture picture = GameUtil.Bind<UITexture>(transform, "Texture");
		picture.mainTexture = texture;
		picture.GrayScale(!own);
		Mark("Live2D").SetActive(live2D);
	}

	private UILabel Label(string path)
	{
		return GameUtil.Bind<UILabel>(transform, path);
	}

	private GameObject Mark(string path)
	{
		return transform.Find(path).gameObject;
	}
}
