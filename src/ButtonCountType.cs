/// <summary>
/// Number of buttons on a popup.
/// </summary>
public enum ButtonCountType
{
	ONE,
	TWO,
}
