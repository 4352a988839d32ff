using System.Collections.Generic;
using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// Ready screen that a mode card opens: the mode's rules, the supply items taken into the match,
/// the user's potential, and the start and create-room buttons.
/// </summary>
public class Lobby_Ready_Duel : Lobby_Panel_Parent
{
	/// <summary>
	/// The supply item slots in display order: lunch box (gold), offensive and defensive supply box
	/// and ice box (gems), inventory extender (gold).
	/// </summary>
	private static readonly string[] READY_ITEM_IDS =
	{
		BattleItemProductId.LIGHT_LUNCH_BOX,
		BattleItemProductId.SUPPLY_BOX_OFFENCE,
		BattleItemProductId.SUPPLY_BOX_DEFENCE,
		BattleItemProductId.ICE_BOX,
		BattleItemProductId.INVENTORY_EXTENDER,
	};
	private const int SUMMARY_ENTRY_COUNT = 5;

	private static Lobby_Ready_Duel instance;
	public static Lobby_Ready_Duel Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	public Lobby_Ready_Duel_StartButton startbuttons { get; private set; }
	private Lobby_Ready_Duel_Summary summary;
	private LobbyReadyPotentialItem potentialItem;
	private ReadyItem[] readyItems;
	private bool isSelectedObserver;

	public void InitConnectObject()
	{
		startbuttons = transform.FindChild("Obj_Ready_Duel_StartButton").GetComponent<Lobby_Ready_Duel_StartButton>();
		UIEventListener.Get(startbuttons.btnStart).onClick = startbuttons.OnClickStart;
		UIEventListener.Get(startbuttons.btnStartDifiicultyLeft).onClick = startbuttons.OnClickStart;
		UIEventListener.Get(startbuttons.btnStartDifiicultyRight).onClick = startbuttons.OnClickStart;
		UIEventListener.Get(startbuttons.btnCreateRoom).onClick = go => startbuttons.OnClickCreateRoom();

		// The entry pool is filled before the summary wakes, since its Awake checks it.
		GameObject summaryObj = transform.FindChild("Obj_Ready_Duel_Summary").gameObject;
		summaryObj.SetActive(false);
		summary = summaryObj.AddComponent<Lobby_Ready_Duel_Summary>();
		summary.summaries = new Lobby_Ready_Duel_Summary_Entry[SUMMARY_ENTRY_COUNT];
		for (int i = 0; i < SUMMARY_ENTRY_COUNT; i++)
		{
			summary.summaries[i] = summaryObj.transform.FindChild(string.Format("Obj_Ready_Duel_Summary_Entry_{0}", i + 1)).GetComponent<Lobby_Ready_Duel_Summary_Entry>();
		}
		summaryObj.SetActive(true);

		// The potential row is awake before it joins the panel, as a row of a loaded scene is: it is
		// filled while the panel is still hidden.
		GameObject potentialObj = new GameObject("Obj_Ready_Duel_Potential");
		potentialItem = potentialObj.AddComponent<LobbyReadyPotentialItem>();
		potentialObj.transform.SetParent(transform, false);

		readyItems = new ReadyItem[READY_ITEM_IDS.Length];
		for (int i = 0; i < readyItems.Length; i++)
		{
			Transform itemBox = transform.FindChild(string.Format("Obj_Ready_Duel_ItemBox_{0}", i + 1));
			readyItems[i] = new ReadyItem(itemBox);
			int index = i;
			// A tap turns the slot's toggle; the slot follows it and shows its counts after one use.
			UIToggle toggle = itemBox.FindChild("Toggle_Ready_Duel_ItemBox").GetComponent<UIToggle>();
			EventDelegate.Add(toggle.onChange, () =>
			{
				readyItems[index].IsSelectedReadyItem = toggle.value;
				readyItems[index].SetUseItemCountBySelect();
			});
		}
	}

	/// <summary>
	/// Shows the buttons of the chosen mode, the supply items with the user's counts and the user's
	/// potential. Every item starts unselected.
	/// </summary>
	public void RefeshTotalUIDataInThisPanel()
	{
		startbuttons.SetButton(GlobalData.playMode);
		startbuttons.SetObserverMode(isSelectedObserver);

		User user = LobbyResult.user;
		SetReadyItem(0, GameDB.product.FindSupplyBox(SupplyBoxType.LIGHT_LUNCH_BOX), user.lightSupplyBox, user.vipLightSupplyBox);
		SetReadyItem(1, GameDB.product.FindSupplyBox(SupplyBoxType.OFFENSIVE_SUPPLY_BOX), user.offensiveSupplyBox, user.vipOffensiveSupplyBox);
		SetReadyItem(2, GameDB.product.FindSupplyBox(SupplyBoxType.DEFFENSIVE_SUPPLY_BOX), user.deffensiveSupplyBox, user.vipDeffensiveSupplyBox);
		SetReadyItem(3, GameDB.product.FindSupplyBox(SupplyBoxType.ICE_BOX), user.iceBox, user.vipIceBox);
		SetReadyItem(4, GameDB.product.FindSupplyBox(ProductType.INVENTORY_EXTENDER), user.inventoryExtender, user.vipInventoryExtender);

		potentialItem.SetSpecialtyData(GameDB.specialty.Find((Specialty)user.activatedPotentialSkillId));
		potentialItem.SetIsSelected(true);
	}

	/// <summary>
	/// The bonus (VIP) stock is set before the owned stock, as ReadyItem asks: it places the owned
	/// count's label.
	/// </summary>
	private void SetReadyItem(int index, ProductConfigData product, int haveCount, int bonusCount)
	{
		readyItems[index].Readey_Item_Name = LocalizationDB.Dynamic(product.name);
		readyItems[index].Ready_Item_Buy_Type = product.purchaseMethod;
		readyItems[index].Ready_Item_Product = product;
		readyItems[index].Ready_Item_Bonus_Count = bonusCount;
		readyItems[index].Ready_Item_Have_Count = haveCount;
		readyItems[index].Init();
	}

	public void DeActiveSummary()
	{
		summary.gameObject.SetActive(false);
	}

	public void SetActiveSummary(PlayMode mode, League league, bool isFreeTrial)
	{
		summary.gameObject.SetActive(true);
		summary.SetSummary(mode, league, isFreeTrial);
	}

	public void SetSelectedObserver(bool isObserver)
	{
		isSelectedObserver = isObserver;
		startbuttons.SetObserverMode(isObserver);
	}

	/// <summary>
	/// The product ids of the selected supply items, in slot order. They are also kept in
	/// LobbyResult for the wait room, which buys and uses them when the count-down starts.
	/// </summary>
	public List<string> GetSelectedSupplyProductID()
	{
		List<string> productIds = new List<string>();
		for (int i = 0; i < readyItems.Length; i++)
		{
			if (readyItems[i].IsSelectedReadyItem)
			{
				productIds.Add(readyItems[i].ProductId);
			}
		}

		LobbyResult.selectedReadyProductItemList = productIds;
		return productIds;
	}

	public void OnClickReadyDuel(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
		switch (StringUtil.GetLastIndexString(_gameObj.name))
		{
			case "Close":
				LayerControl.Instance.CloseLastPanel();
				break;
		}
	}
}
