/*
 * Drives one reusable panel found under Panel_PopUp: Awake caches its labels, sprites, price
 * group, input and buttons, adds a FadeControl and hides it. Every public kind of popup goes
 * through Open, which writes the title and text, hides all optional parts and rewires both
 * buttons. The kind then turns on only the parts it needs with SetSubContent, SetImage or
 * SetPrice, which must come after Open because Open hides them again. Opening while a popup is
 * shown replaces its texts and callbacks in place.
 */
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The lobby's one popup: a title, a text, optional sub text, image, price or input, and one or
/// two buttons. A button closes the popup first and then runs its callback, so a callback may open
/// the next popup. Screens add their own kinds of popup in partial files through Open.
/// </summary>
public partial class PopUpControl : MonoBehaviourInstance<PopUpControl>
{
	/// <summary>
	/// These Korean texts go through LocalizationDB.Dynamic in Open, the same as custom button
	/// texts.
	/// </summary>
	private const string DEFAULT_OK_TEXT = "확인";
	private const string DEFAULT_CANCEL_TEXT = "취소";

	private GameObject objPopUp;
	private UILabel lbTitle;
	private UILabel lbContent;
	private UILabel lbSubContent;
	private UISprite sprImage;
	private GameObject objRewardEffect;
	private GameObject objPrice;
	private UILabel lbPrice;
	private UISprite sprPurchaseMethod;
	private UIInput input;
	private UIButton btnOk;
	private UIButton btnCancel;
	private UILabel lbOk;
	private UILabel lbCancel;

	protected override void Awake()
	{
		base.Awake();

		objPopUp = transform.FindChild("Panel_PopUp").gameObject;
		lbTitle = Find<UILabel>("Label_PopUp_Title");
		lbContent = Find<UILabel>("Label_PopUp_Content");
		lbSubContent = Find<UILabel>("Label_PopUp_Sub_Content");
		sprImage = Find<UISprite>("Spr_PopUp_Image");
		// These two need the GameObject itself, so they use the full path instead of Find.
		objRewardEffect = transform.FindChild("Panel_PopUp/Obj_PopUp_Reward_Effect").gameObject;
		objPrice = transform.FindChild("Panel_PopUp/Obj_PopUp_Price").gameObject;
		lbPrice = Find<UILabel>("Obj_PopUp_Price/Label_PopUp_Price");
		sprPurchaseMethod = Find<UISprite>("Obj_PopUp_Price/Spr_PopUp_Price_Method");
		input = Find<UIInput>("Input_PopUp");
		btnOk = Find<UIButton>("Btn_PopUp_OK");
		btnCancel = Find<UIButton>("Btn_PopUp_Cancel");
		lbOk = Find<UILabel>("Btn_PopUp_OK/Label_PopUp_OK");
		lbCancel = Find<UILabel>("Btn_PopUp_Cancel/Label_PopUp_Cancel");

		// The FadeControl is added here so IsFading can always fetch it; the panel starts hidden,
		// so IsOpen reports false until Open runs.
		objPopUp.AddComponent<FadeControl>();
		objPopUp.SetActive(false);
	}

	/// <summary>
	/// Prefixes the panel name, so "Btn_PopUp_OK" is looked up as "Panel_PopUp/Btn_PopUp_OK".
	/// </summary>
	private T Find<T>(string path)
	{
		return transform.FindChild("Panel_PopUp/" + path).GetComponent<T>();
	}

	public bool IsOpen()
	{
		// activeSelf reads the panel's own flag, so this can be true even while a parent object is
		// inactive.
		return objPopUp.activeSelf;
	}

	public bool IsFading()
	{
		return objPopUp.GetComponent<FadeControl>().IsFading;
	}

	public void ClosePopUp()
	{
		// Only hides the panel; the button callbacks stay wired until the next Open replaces them.
		objPopUp.SetActive(false);
	}

	/// <summary>
	/// Shows the popup with only a title, a text and its buttons; the kinds below add their parts.
	/// </summary>
	protected void Open(ButtonCountType buttonCount, string title, string content, string okText, string cancelText, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		lbTitle.text = title;
		lbContent.text = content;
		// Hiding every optional part keeps a price, image or input from the previous popup from
		// showing in this one.
		lbSubContent.gameObject.SetActive(false);
		sprImage.gameObject.SetActive(false);
		objRewardEffect.SetActive(false);
		objPrice.SetActive(false);
		input.gameObject.SetActive(false);

		lbOk.text = LocalizationDB.Dynamic(okText);
		lbCancel.text = LocalizationDB.Dynamic(cancelText);
		// With ONE the cancel button is hidden but is still wired to onCancel below.
		btnCancel.gameObject.SetActive(buttonCount == ButtonCountType.TWO);
		// EventDelegate.Set replaces the earlier handler, so a previous popup's callback never
		// fires; each lambda captures this call's callback.
		EventDelegate.Set(btnOk.onClick, () => OnClickButton(onOk));
		EventDelegate.Set(btnCancel.onClick, () => OnClickButton(onCancel));

		objPopUp.SetActive(true);
	}

	private void OnClickButton(EventDelegate.Callback callback)
	{
		ClosePopUp();
		// A null callback just closes the popup.
		if (callback != null)
		{
			callback();
		}
	}

	protected void SetSubContent(string subContent)
	{
		lbSubContent.gameObject.SetActive(true);
		lbSubContent.text = subContent;
	}

	/// <summary>
	/// The image is a sprite name for SPRITE, else the character, skin, mail or monster it shows.
	/// </summary>
	protected void SetImage(PopupImageFormat format, object image)
	{
		sprImage.gameObject.SetActive(true);
		// Other formats join the enum name and the value with an underscore: CHARACTER with image
		// 12 gives the sprite name "CHARACTER_12".
		sprImage.spriteName = format == PopupImageFormat.SPRITE ? image.ToString() : string.Format("{0}_{1}", format, image);
	}

	protected void SetPrice(string price, PurchaseMethod purchaseMethod)
	{
		objPrice.SetActive(true);
		lbPrice.text = price;
		// The icon name comes from the purchase method's GetSpriteName.
		sprPurchaseMethod.spriteName = purchaseMethod.GetSpriteName();
	}

	#region one button

	public void Alert(string title, string content, EventDelegate.Callback callback = null)
	{
		Open(ButtonCountType.ONE, title, content, DEFAULT_OK_TEXT, DEFAULT_CANCEL_TEXT, callback, null);
	}

	public void AlertNoCallback(string content)
	{
		// Opens with an empty title and a callback-free OK button.
		Alert(string.Empty, content, null);
	}

	public void Warning(string content)
	{
		Alert(LocalizationDB.Dynamic("경고"), content, null);
	}

	public void Error(string title, string content, EventDelegate.Callback callback)
	{
		Alert(title, content, callback);
	}

	public void RewardPopup(string title, string content, PopupImageFormat format, object image, string atlasName, bool isShowEffect)
	{
		Open(ButtonCountType.ONE, title, content, DEFAULT_OK_TEXT, DEFAULT_CANCEL_TEXT, null, null);
		SetImage(format, image);
		// Open has hidden the effect, so it shows only when isShowEffect is true.
		objRewardEffect.SetActive(isShowEffect);
	}

	#endregion

	#region two buttons

	public void TwoButtonAlert(string title, string content, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		Open(ButtonCountType.TWO, title, content, DEFAULT_OK_TEXT, DEFAULT_CANCEL_TEXT, onOk, onCancel);
	}

	public void CustomSimplePopup(ButtonCountType buttonCount, string title, string content, string okText, string cancelText, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		Open(buttonCount, title, content, okText, cancelText, onOk, onCancel);
	}

	public void SelectSimpleTwoButtonPopup(ButtonCountType buttonCount, string title, string content, string leftText, string rightText, EventDelegate.Callback onLeft, EventDelegate.Callback onRight)
	{
		// The left text and callback go to the OK button and the right ones to cancel.
		Open(buttonCount, title, content, leftText, rightText, onLeft, onRight);
	}

	public void CustomImagePopup(ButtonCountType buttonCount, string title, string content, string subContent, PopupImageFormat format, string imageName, string okText, string cancelText, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		Open(buttonCount, title, content, okText, cancelText, onOk, onCancel);
		SetSubContent(subContent);
		// The sub text and the image are always shown, with the image name passed as given.
		SetImage(format, imageName);
	}

	public void PurcharseSpritePopup(string title, string productName, string desc, string price, PurchaseMethod purchaseMethod, string spriteName, EventDelegate.Callback onPurchase)
	{
		// The product name fills the content label and the description goes in the sub text.
		Open(ButtonCountType.TWO, title, productName, DEFAULT_OK_TEXT, DEFAULT_CANCEL_TEXT, onPurchase, null);
		SetSubContent(desc);
		SetImage(PopupImageFormat.SPRITE, spriteName);
		SetPrice(price, purchaseMethod);
	}

	#endregion

	#region input

	/// <summary>
	/// The text typed earlier stays unless isClearInput is set, so a popup reopened after a wrong
	/// entry shows it again.
	/// </summary>
	public void InputPopup(bool isNumberOnly, string title, string okText, bool isClearInput, EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		// The content text is empty because the input field takes its place.
		Open(ButtonCountType.TWO, title, string.Empty, okText, DEFAULT_CANCEL_TEXT, onOk, onCancel);
		input.gameObject.SetActive(true);
		// Submitting the typed text confirms as the OK button does.
		Popup_Input popupInput = input.GetComponent<Popup_Input>();
		// isNumberOnly picks the number pad keyboard; otherwise the default keyboard is used.
		popupInput.Init(new PopupInputInfo(isNumberOnly ? UIInput.KeyboardType.NumberPad : UIInput.KeyboardType.Default));
		// This path also goes through OnClickButton, so the popup closes before onOk runs.
		popupInput.SetCallback(new EventDelegate(() => OnClickButton(onOk)));
		if (isClearInput)
		{
			ClearInput();
		}
	}

	public string GetInputValue()
	{
		// Closing only hides the panel, so an onOk callback can still read the typed value here.
		return input.value;
	}

	public void ClearInput()
	{
		input.value = string.Empty;
	}

	#endregion
}
