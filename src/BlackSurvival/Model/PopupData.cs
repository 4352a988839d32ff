/*
 * Holds the settings a popup is built from: the keyboard type for its input field, and a title
 * with its kind. An extension method maps that kind to a hex colour string.
 */
using UnityEngine;

namespace BlackSurvival.Model
{
	public class PopupInputInfo
	{
		UIInput.KeyboardType keyboardType;

		public PopupInputInfo(UIInput.KeyboardType keyboardType)
		{
			this.keyboardType = keyboardType;
		}

		public UIInput.KeyboardType KeyboardType
		{
			get { return keyboardType; }
		}
	}

	public static class PopupTitleTypeExtension
	{
		public static string GetFontColor(this PopupTitleType type)
		{
			switch (type)
			{
				case PopupTitleType.DEFAULT: return "438AD3";
				case PopupTitleType.ERROR: return "DD3D3D";
				// Any kind other than DEFAULT or ERROR gets white.
				default: return "FFFFFF";
			}
		}
	}

	public class PopupTitleInfo
	{
		string title;
		PopupTitleType titleType;

		public PopupTitleInfo(string title, PopupTitleType titleType)
		{
			this.title = title;
			this.titleType = titleType;
		}

		public string Title
		{
			get { return title; }
		}

		public PopupTitleType TitleType
		{
			get { return titleType; }
		}
	}
}
