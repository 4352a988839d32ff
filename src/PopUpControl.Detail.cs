using BlackSurvival.Model;

/// <summary>
/// The popup forms of the later screens (named arguments, atlas given apart), shown as the
/// lobby's popup kinds of the same parts.
/// </summary>
public partial class PopUpControl
{
	public void PurcharseCustomSpritePopup(string title, string description, string comment, object value, PurchaseMethod purchaseMethod, string spriteName, ImageAtlasType atlasType, EventDelegate.Callback OnClickYes)
	{
		PurcharseSpritePopup(title, description, comment, value.ToString(), purchaseMethod, spriteName, OnClickYes);
	}

	public void CustomImagePopup(ButtonCountType buttonType, PopupTitleType popupType, string title, string description, string comment, string spriteName, ImageAtlasType atlasType, string leaveButtonName, string rightButtonName, EventDelegate.Callback OnClickYes)
	{
		CustomImagePopup(buttonType, title, description, comment, PopupImageFormat.SPRITE, spriteName, leaveButtonName, rightButtonName, OnClickYes, null);
	}

	public void RewardPopup(string title, string content, UIAtlas atlas, string spriteName)
	{
		RewardPopup(title, content, PopupImageFormat.SPRITE, spriteName, atlas != null ? atlas.name : string.Empty, true);
	}
}
