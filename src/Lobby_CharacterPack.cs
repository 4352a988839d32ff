/*
 * Shows one character-pack product in the shop and runs its purchase. init resolves each product
 * id in the pack to a character, fills one slot per character, and sets the price and summary
 * labels. It also keeps the pack, its purchase method and a per-character text for the
 * confirmation popup. BuyCharacterPack makes sure the owned-character list is loaded, fetching it
 * from the server when absent, then opens a confirmation popup that adds a warning when any pack
 * character is already owned.
 */
using UnityEngine;
using BlackSurvival.Model;
using System.Collections.Generic;
using Neptune.Http;

public class Lobby_CharacterPack : MonoBehaviour
{
	/// <summary>
	/// Indexed in parallel with product.products, so it needs at least as many entries as the pack
	/// has products.
	/// </summary>
	public List<CharacterPackItem> characters;
	public UIButton button;
	public UILabel button_price;
	public UILabel sub_label;
	public UILabel sub_label_small;
	
	private ProductConfigPack pack;
	List<CharacterClassData> characterClassDatas = new List<CharacterClassData>();
	/// <summary>
	/// One line per character, as name followed by the formatted grade. It is rebuilt by each init
	/// that gets past the empty check.
	/// </summary>
	private System.Text.StringBuilder packListText;
	private PurchaseMethod purchaseMethod;

	
	public void init(ProductConfigPack product){
		// The button is bound before the empty check; an empty pack unbinds it again.
		// The list is cleared so a re-init does not keep the previous characters.
		EventDelegate.Set(button.onClick, BuyCharacterPack);
		characterClassDatas.Clear();
		
		if(product == null || product.products == null || product.products.Count <= 0) {
			button.onClick.Clear();
			sub_label.text = string.Empty;
			sub_label_small.text = string.Empty;
			return;
		}
		
		packListText = new System.Text.StringBuilder ();
		this.pack = product;
		this.purchaseMethod = product.purchaseMethod;
		
		System.Text.StringBuilder characterNames = new System.Text.StringBuilder();
		for(int i =0;i <product.products.Count ;i++) {
			
			// Separators go before every entry except the first. For example, three characters A,
			// B, C give "A, B, C" and three text lines.
			if(i > 0) {
				characterNames.Append(", ");
				packListText.AppendLine();
			}
			
			
			ProductConfigCharacter characterPackData = GameDB.product.FindCharacterPack(product.products[i]);
			CharacterClassData cData = characterPackData != null ? GameDB.character.Find(characterPackData.characterClass) : null;
			
			// Returning here leaves the slots filled so far and a partial character list. The
			// price and sub labels are not updated, and the click binding stays.
			if(characterPackData == null || cData == null) {
				ArchLogger.Error("Lobby_CharacterPack:init // FindCharacterPack or CharacterData is null");
				return;
			}
			
			characterClassDatas.Add(cData);
			characters[i].init(cData.ProfileTexture, characterPackData.characterGrade);
			characterNames.Append(cData.Name);
			
			packListText.Append(string.Format("{0} {1} ", cData.Name, LocalizationDB.StringFormat("별등급", characterPackData.characterGrade) ));
		}
		
		// Formatted with originalPrice first. For IAP it is replaced by the store's localized
		// price string.
		button_price.text = string.Format(BlackSurvival.Model.PurcharseMethodExtension.GetCountName(product.purchaseMethod), product.originalPrice);
		
		if(product.purchaseMethod == PurchaseMethod.IAP) {
			button_price.text = string.Format(BlackSurvival.Model.PurcharseMethodExtension.GetCountName(product.purchaseMethod), MonoBehaviourInstance<Lobby_InAppPurchase>.Instance.GetLocalizedPrice(product.productId, (int)product.originalPrice));
		}
		
		// 캐릭터를 동시에 획득 (000 등 총 0개)
		// 캐릭터를 동시에 획득 (000, 000, 000 등 총 0개)
		sub_label.text = LocalizationDB.StringFormat("캐릭터를 동시에!", characterNames.ToString(), product.products.Count);
		
		sub_label_small.text = LocalizationDB.Dynamic("주의 : 일부 캐릭터를 보유한 상태로 구매해도 환불되지 않습니다.");
		
	}
	
	public void BuyCharacterPack() 
	{
		// The object cast makes this a plain reference null check.
		if((object)LobbyResult.charList == null) 
		{
			MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
			HttpRequest request = HttpRequestFactory.Get (ApiConstants.Url ("/characters"), null);
			
			// On error the log is the only result and no popup opens. On success the list is
			// stored and recovery times updated before ownership is checked.
			RequestDelegate.request<CharacterApi.CharactersResult>(request, (err, res) => {
				MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
				if(err != null) 
				{
					ArchLogger.Error (err.message);
					return;
				}
				
				LobbyResult.charList = res.characters;
				LobbyResult.UpdateCharacterRecoveringTimes();
				ShowPurchasePopUp(IsHavingCharacters()); // 묶음상품 내부에 하나라도 보유한 캐릭터가 있는지 체크 
			});
		}
		else 
		{
			ShowPurchasePopUp(IsHavingCharacters()); // 묶음상품 내부에 하나라도 보유한 캐릭터가 있는지 체크 
		}
	}
	
	private void ShowPurchasePopUp(bool isIncludedOwns)
	{
		string desc = string.Empty;
		if(isIncludedOwns) {
			desc = string.Format("{0}\n{1}", LocalizationDB.Dynamic("이미 소유한 캐릭터가 포함된 상품입니다."), LocalizationDB.Dynamic("주의: 이 상품은 환불할 수 없습니다\\n구매하시겠습니까?"));
		}
		else {
			desc = LocalizationDB.Dynamic("주의: 이 상품은 환불할 수 없습니다\\n구매하시겠습니까?");
		}
		
		
		// The price shown here always comes from GetLocalizedPrice, whatever the purchase method.
		// Confirming starts the in-app purchase for pack.productId.
		PopUpControl.inst.PurcharseSpritePopup(LocalizationDB.Dynamic("캐릭터팩"), packListText.ToString(), desc, 
		                                       MonoBehaviourInstance<Lobby_InAppPurchase>.Instance.GetLocalizedPrice(pack.productId, (int)pack.originalPrice),
		                                       purchaseMethod,
		                                       "Lobby_Shop_Characterpack_Icon", 
		                                       () => {
			// A false result means the item could not be started. The alert's close callback
			// re-initializes the purchase items.
			if(!MonoBehaviourInstance<Lobby_InAppPurchase>.Instance.PurchaseItem(pack.productId)) {
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("상품정보를 찾을 수 없습니다."), ()=>{MonoBehaviourInstance<Lobby_InAppPurchase>.inst.InitPurchaseItem();});
			}
		}
		);

	}
	
	/// <summary>
	/// Counts pack characters whose class number matches an owned entry of type FREE or PURCHASED.
	/// Other purchase types do not count. For example, a three-character pack with one purchased
	/// character gives haveCount 1 and returns true. LobbyResult.charList must already be loaded,
	/// which BuyCharacterPack ensures.
	/// </summary>
	public bool IsHavingCharacters()
	{
		int count = characterClassDatas.Count;
		
		if(count == 0) {
			ArchLogger.Error("[Lobby_CharacterPack.IsHavingAll] characterCount is zero");
			return false;
		}
		
		int haveCount = 0;
		
		int i = 0;
		while(i < characterClassDatas.Count) {
			
			CharacterClassData cdata = characterClassDatas[i];
			Character myChar = LobbyResult.charList.Find(x=> x.characterClass == cdata.characterNum && (x.characterPurchaseType == CharacterPurchaseType.FREE || x.characterPurchaseType == CharacterPurchaseType.PURCHASED));
			
			if(myChar != null ) {
				haveCount++;
			}
			
			i++;
		}
		
		// 하나라도 가지고 있다면 true.
		return haveCount > 0? true: false;
	}

}
