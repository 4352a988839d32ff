using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The popup for a character whose promotion gauge isn't full: how many 25% experience injections
/// the user holds for it, read from the inventory loaded on opening. A tap on Close closes it.
/// </summary>
public class LobbyPromotionPopup : Lobby_Panel<LobbyPromotionPopup>
{
	protected override void _Awake()
	{
		EventDelegate.Add(GameUtil.Bind<UIButton>(transform, "Close").onClick, close);
	}

	public void OpenInjectionPopUp(Character character)
	{
		GameUtil.Bind<UILabel>(transform, "Name").text = character.CharData.Name;
		SetInjectionCount();
		open();

		RequestDelegate.request<InvenApi.InvenResult>(InvenApi.Inven(), (err, res) =>
		{
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}
			MonoBehaviourInstance<Lobby_Product_Manager>.inst.ReplaceInven(res.invenGoodsList);
			SetInjectionCount();
		});
	}

	private void SetInjectionCount()
	{
		InvenGoods injection = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetInvenGoods(GoodsType.TICKET, TicketType.CHARACTER_EXP_25.ToString());
		GameUtil.Bind<UILabel>(transform, "Count").text = LocalizationDB.StringFormat("{0}개", injection == null ? 0 : injection.amount);
	}
}
