using UnityEngine;

/// <summary>
/// The mailbox's popups: the mail's text, what it gives (sub text with the goods' icon) and its
/// picture. The picture is a sprite name, a skin, a monster, ... as PopupImageFormat tells.
/// </summary>
public partial class PopUpControl
{
	public void MailPopup(ButtonCountType buttonCount, string title, string content, string subContent, string iconName, PopupImageFormat format, object image, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		Open(buttonCount, title, content, DEFAULT_OK_TEXT, DEFAULT_CANCEL_TEXT, onOk, onCancel);
		SetSubContent(subContent);
		lbSubContent.transform.FindChild("Spr_PopUp_Sub_Icon").GetComponent<UISprite>().spriteName = iconName;
		SetImage(format, image);
	}

	/// <summary>
	/// A patch notice: OK opens its page at the support desk, cancel removes it.
	/// </summary>
	public void NoticeMailPopup(ButtonCountType buttonCount, string title, string content, string subContent, string iconName, PopupImageFormat format, object image, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		MailPopup(buttonCount, title, content, subContent, iconName, format, image, onOk, onCancel);
	}

	public void MailCustomSpritePopup(ButtonCountType buttonCount, string title, string content, string subContent, string iconName, PopupImageFormat format, string spriteName, string atlasName, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		MailPopup(buttonCount, title, content, subContent, iconName, format, spriteName, onOk, onCancel);
		sprImage.atlas = Resources.Load("Atlas/" + atlasName, typeof(UIAtlas)) as UIAtlas;
	}
}
