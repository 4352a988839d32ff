using UnityEngine;

/// <summary>
/// Builds a popup from its parts (title, button labels, text) and shows it under the popup's
/// content, button and image parents. Subclasses add their own controls in Show.
/// </summary>
public class PopupBuilder
{
	private readonly ButtonCountType buttonCount;
	protected readonly Popup popup;

	public PopupBuilder(ButtonCountType buttonCount, string title, string confirm, string cancel)
	{
		this.buttonCount = buttonCount;
		popup = new Popup(title);
		popup.SetButton(GetButtons(confirm, cancel));
	}

	/// <summary>
	/// The labels of the popup's buttons: the confirm label alone for one button.
	/// </summary>
	protected string[] GetButtons(string confirm, string cancel)
	{
		if (buttonCount == ButtonCountType.ONE)
		{
			return new string[] { confirm };
		}
		return new string[] { confirm, cancel };
	}

	/// <summary>
	/// isException: the popup tells of an error; it shows no image.
	/// </summary>
	public virtual void Show(Transform content_parent, Transform button_parent, Transform image_parent, bool isException = false)
	{
		popup.Show(content_parent, button_parent);
		image_parent.gameObject.SetActive(!isException);
	}

	/// <summary>
	/// What the popup shows. A null text leaves the text label empty and hidden.
	/// </summary>
	public class Popup
	{
		private readonly string title;
		private string[] buttons = new string[0];
		private string substance;

		public Popup(string title)
		{
			this.title = title;
		}

		public void SetButton(string[] labels)
		{
			buttons = labels;
		}

		public void SetSubstance(string text)
		{
			substance = text;
		}

		public void Show(Transform content_parent, Transform button_parent)
		{
			content_parent.FindChild("Label_Popup_Title").GetComponent<UILabel>().text = title;
			UILabel substanceLabel = content_parent.FindChild("Label_Popup_Substance").GetComponent<UILabel>();
			substanceLabel.text = substance ?? string.Empty;
			substanceLabel.gameObject.SetActive(substance != null);
			for (int i = 0; i < buttons.Length; i++)
			{
				button_parent.FindChild(string.Format("Btn_Popup_{0}/Label", i + 1)).GetComponent<UILabel>().text = buttons[i];
			}
		}

		/// <summary>
		/// The room-creation controls: one toggle a room kind, the players' room chosen first.
		/// </summary>
		public void AddCreateRoomSet(Transform parent)
		{
			Transform set = parent.FindChild("Obj_Popup_CreateRoom");
			set.FindChild("Toggle_CreateRoom_Normal").GetComponent<UIToggle>().value = true;
			set.FindChild("Toggle_CreateRoom_Observer").GetComponent<UIToggle>().value = false;
		}
	}
}
