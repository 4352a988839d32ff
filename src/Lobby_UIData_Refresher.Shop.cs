public partial class Lobby_UIData_Refresher
{
	/// <summary>
	/// The items, potential and currency shop tabs each have their own refresh.
	/// </summary>
	public void RefreshUIDataInTabShopItem()
	{
		Lobby_Tab_Shop_Items.Instance.RefeshTotalUIDataInThisPanel();
	}

	public void RefreshUIDataInTabShopPotential()
	{
		Lobby_Tab_Shop_Potential.Instance.RefeshTotalUIDataInThisPanel();
	}

	public void RefreshUIDataInTabShopCurrency()
	{
		Lobby_Tab_Shop_Currency.Instance.RefeshTotalUIDataInThisPanel();
	}

	/// <summary>
	/// Redraws the whole main lobby panel through Lobby_Main rather than a shop tab.
	/// </summary>
	public void RefreshUIDataInMainUser()
	{
		Lobby_Main.Instance.RefeshTotalUIDataInThisPanel();
	}
}
