/*
 * Drives a lobby panel that explains how to earn bear points and sells two roulette spins.
 * InitConnectObject must run first: it binds six label/icon pairs by fixed child paths, fills each
 * label from localization, and hides any icon whose text is two characters or shorter. Clicks are
 * routed by the clicked object's name to closing the panel or buying one of two roulette products.
 * A successful purchase opens the roulette animation, and local reward counts are only updated
 * once that animation reports completion.
 */
using UnityEngine;
using BlackSurvival.Model;

public class Lobby_BearPoint : Lobby_Panel_Parent
{
	/// <summary>
	/// Backing field for Instance. Nothing here assigns it, so whatever sets Instance decides which
	/// panel the static accessor returns.
	/// </summary>
	private static Lobby_BearPoint instance;
	public static Lobby_BearPoint Instance{
		get{return instance;}
		set{instance = value;}
	}
	
	private UILabel lbHowToGetBearPoint_1;
	private UILabel lbHowToGetBearPoint_2;
	private UILabel lbHowToGetBearPoint_3;
	private UILabel lbHowToGetBearPoint_4;
	private UILabel lbHowToGetBearPoint_5;
	private UILabel lbHowToGetBearPoint_6;
	
	private GameObject objHowToGetBearPoint_Icon_1;
	private GameObject objHowToGetBearPoint_Icon_2;
	private GameObject objHowToGetBearPoint_Icon_3;
	private GameObject objHowToGetBearPoint_Icon_4;
	private GameObject objHowToGetBearPoint_Icon_5;
	private GameObject objHowToGetBearPoint_Icon_6;
		
	
	public void InitConnectObject()
	{
		// A missing child makes FindChild return null, so the .gameObject or GetComponent access
		// throws and the remaining fields stay unbound.
		objHowToGetBearPoint_Icon_1 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_1").gameObject;
		objHowToGetBearPoint_Icon_2 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_2").gameObject;
		objHowToGetBearPoint_Icon_3 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_3").gameObject;
		objHowToGetBearPoint_Icon_4 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_4").gameObject;
		objHowToGetBearPoint_Icon_5 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_5").gameObject;
		objHowToGetBearPoint_Icon_6 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_6").gameObject;
		
		lbHowToGetBearPoint_1 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_1/Label_BearPoint_HowToGet").GetComponent<UILabel>();
		lbHowToGetBearPoint_2 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_2/Label_BearPoint_HowToGet").GetComponent<UILabel>();
		lbHowToGetBearPoint_3 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_3/Label_BearPoint_HowToGet").GetComponent<UILabel>();
		lbHowToGetBearPoint_4 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_4/Label_BearPoint_HowToGet").GetComponent<UILabel>();
		lbHowToGetBearPoint_5 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_5/Label_BearPoint_HowToGet").GetComponent<UILabel>();
		lbHowToGetBearPoint_6 = transform.FindChild("Obj_BearPoint_HowToGet/Icon_BearPoint_HowToGet_6/Label_BearPoint_HowToGet").GetComponent<UILabel>();
		
		
		lbHowToGetBearPoint_1.text = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI,eTextPath_02.Bearpoint,"Bearpoint_Get_Desc_1");
		lbHowToGetBearPoint_2.text = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI,eTextPath_02.Bearpoint,"Bearpoint_Get_Desc_2");
		lbHowToGetBearPoint_3.text = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI,eTextPath_02.Bearpoint,"Bearpoint_Get_Desc_3");
		lbHowToGetBearPoint_4.text = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI,eTextPath_02.Bearpoint,"Bearpoint_Get_Desc_4");
		lbHowToGetBearPoint_5.text = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI,eTextPath_02.Bearpoint,"Bearpoint_Get_Desc_5");
		lbHowToGetBearPoint_6.text = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI,eTextPath_02.Bearpoint,"Bearpoint_Get_Desc_6");
		
		// Visibility follows the localized text length. Calling this before the labels are filled
		// would test the prefab's text instead.
		SetActiveIconObj(objHowToGetBearPoint_Icon_1,lbHowToGetBearPoint_1.text.Length);
		SetActiveIconObj(objHowToGetBearPoint_Icon_2,lbHowToGetBearPoint_2.text.Length);
		SetActiveIconObj(objHowToGetBearPoint_Icon_3,lbHowToGetBearPoint_3.text.Length);
		SetActiveIconObj(objHowToGetBearPoint_Icon_4,lbHowToGetBearPoint_4.text.Length);
		SetActiveIconObj(objHowToGetBearPoint_Icon_5,lbHowToGetBearPoint_5.text.Length);
		SetActiveIconObj(objHowToGetBearPoint_Icon_6,lbHowToGetBearPoint_6.text.Length);

	}
	
	/// <summary>
	/// Only lengths above 2 show the icon. For example, length 0 or 2 hides it and length 3 shows
	/// it.
	/// </summary>
	private void SetActiveIconObj(GameObject _go, int _length)
	{
		if(_length > 2){
			_go.SetActive (true);
		}
		else
		{
			_go.SetActive (false);
		}
	}
	
	private void OnClickBearPoint(GameObject _gameObj)
	{
		// The switch compares the string returned for the object's name. Names matching no case
		// are ignored.
		string strName = StringUtil.GetLastIndexString(_gameObj.name);
		
		switch (strName) {
		case "Close" :
			MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
			break;
		case "OldGun" :
			// The bool chooses which animation variant the roulette plays. The rest of the flow is
			// identical for both products.
			BuyRoullet (GameDB.product.FindRoulette ("RLBP001"), true);
			break;							
		case "NewGun" :
			BuyRoullet (GameDB.product.FindRoulette ("RLBP002"), false);
			break;
		}
	}

	/// <summary>
	/// The purchase callback shows the roulette panel and starts its animation with the server's
	/// rewards. Only when the animation callback fires are rewards added locally, the currency UI
	/// refreshed and the most recent panel closed.
	/// </summary>
	void BuyRoullet(ProductConfigData product, bool isOldGun)
	{
		MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem (product, result => {
			MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Ani_Roulette.Instance.gameObject);
			Lobby_Ani_Roulette.Instance.StartAniRoulette(isOldGun, result.purchaseResult.rouletteRewards, () => {
				UpdatePurchseResult(result);
				MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();
				MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
			});
		});
	}
	
	private void UpdatePurchseResult(ProductApi.PurchaseResult result)
	{
		// Each reward adds its amount to both the current and the lifetime counter of its box
		// type. Reward types without a case are skipped.
		for(byte i = 0; i < result.purchaseResult.rouletteRewards.Count; ++i)
		{
			switch(result.purchaseResult.rouletteRewards[i].rouletteRewardType)
			{
				case RouletteRewardType.OFFENSIVE_SUPPLY_BOX :
					LobbyResult.user.offensiveSupplyBox += result.purchaseResult.rouletteRewards[i].amount;
					LobbyResult.user.totalOffensiveSupplyBox += result.purchaseResult.rouletteRewards[i].amount;
					break;
				
				case RouletteRewardType.DEFFENSIVE_SUPPLY_BOX :
					LobbyResult.user.deffensiveSupplyBox += result.purchaseResult.rouletteRewards[i].amount;
					LobbyResult.user.totalDeffensiveSupplyBox += result.purchaseResult.rouletteRewards[i].amount;				
					break;
				
				case RouletteRewardType.LIGHT_LUNCH_BOX :
					LobbyResult.user.lightSupplyBox += result.purchaseResult.rouletteRewards[i].amount;
					LobbyResult.user.totalLightSupplyBox += result.purchaseResult.rouletteRewards[i].amount;
					break;
					
				case RouletteRewardType.ICE_BOX :
					LobbyResult.user.iceBox += result.purchaseResult.rouletteRewards[i].amount;
					LobbyResult.user.totalIceBox += result.purchaseResult.rouletteRewards[i].amount;	
					break;

			}
		}
	}

}
