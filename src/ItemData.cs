/// <summary>
/// An item of the item table; a crafted item names the two items it is made of.
/// </summary>
public class ItemData
{
	public int code;
	public int material1;
	public int material2;

	public string GetItemName()
	{
		return LocalizationDB.IgnoreDynamic(string.Format("Item/Name/{0}", code));
	}
}
