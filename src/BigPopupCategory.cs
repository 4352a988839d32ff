/// <summary>
/// The views of the big popup (BigPopupControl); each is the popup's child of that name.
/// </summary>
public enum BigPopupCategory
{
	StoryView,
	CharacterStatView,
	PurchaseView,
}
