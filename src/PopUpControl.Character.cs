/*
 * Adds two purchase popups for the character screens. Each opens a two-button popup whose OK runs
 * onPurchase and whose cancel only closes it, then shows the character or skin picture chosen by
 * its number and the price with the purchase method's icon.
 */
using BlackSurvival.Model;

/// <summary>
/// The character screens' purchase popups: the character or skin shown with its price.
/// </summary>
public partial class PopUpControl
{
	public void PurcharseCharacterPopup(string title, string content, string price, PurchaseMethod purchaseMethod, int characterClass, EventDelegate.Callback onPurchase)
	{
		Open(ButtonCountType.TWO, title, content, DEFAULT_OK_TEXT, DEFAULT_CANCEL_TEXT, onPurchase, null);
		SetImage(PopupImageFormat.CHARACTER, characterClass);
		SetPrice(price, purchaseMethod);
	}

	public void PurcharseSkinPopup(string title, string content, string price, PurchaseMethod purchaseMethod, int skinType, EventDelegate.Callback onPurchase)
	{
		Open(ButtonCountType.TWO, title, content, DEFAULT_OK_TEXT, DEFAULT_CANCEL_TEXT, onPurchase, null);
		SetImage(PopupImageFormat.SKIN, skinType);
		SetPrice(price, purchaseMethod);
	}
}
