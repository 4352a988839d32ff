/*
 * Shows the price of the selected character's next-grade enhance product each time the popup is
 * enabled, and buys that product when Yes is clicked. The purchase callback stores the promoted
 * character in LobbyResult, moves the status tab to its new grade and redraws the status tab and
 * the main currency. Both buttons hide the popup. The product lookup reads
 * LobbyResult.selectedChar, so a character must be selected before the popup is shown or clicked.
 */
using UnityEngine;
using BlackSurvival.Model;

/// <summary>
/// Promotion popup of the status tab: shows the price of the next grade's enhance product in the
/// chosen purchase method and buys it on Yes.
/// </summary>
public class Lobby_PopUp_Select_Promotion : MonoBehaviour
{
	private static Lobby_PopUp_Select_Promotion instance;
	public static Lobby_PopUp_Select_Promotion Instance
	{
		get { return instance; }
		set { instance = value; }
	}

	private PurchaseMethod eSelectedPurchaseMethod;
	public PurchaseMethod Selected_Purchase_Method
	{
		get { return eSelectedPurchaseMethod; }
		set { eSelectedPurchaseMethod = value; }
	}

	/// <summary>
	/// Looks up the enhance product for the selected character's class at one grade above its
	/// current one; a character at grade 2 gives the product for grade 3.
	/// </summary>
	private ProductConfigCharacter GetEnhanceProduct()
	{
		return GameDB.product.FindCharacterEnhance(LobbyResult.selectedChar.characterClass, (int)LobbyResult.selectedChar.characterGrade + 1);
	}

	void OnEnable()
	{
		// Runs on every enable, so the label always shows the original price of the product for
		// the character selected at that moment.
		transform.FindChild("Label_Promotion_Price").GetComponent<UILabel>().text = GetEnhanceProduct().originalPrice.ToString();
	}

	private void OnClickSelectPromotion(GameObject _gameObj)
	{
		SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

		// The clicked button is told apart by the string StringUtil.GetLastIndexString returns for
		// its name, matched against "Yes" and "Close"; any other string does nothing.
		switch (StringUtil.GetLastIndexString(_gameObj.name))
		{
			case "Yes":
				MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(GetEnhanceProduct(), (result) =>
				{
					Character character = result.purchaseResult.character;
					// The entered character is replaced only when the promoted one is among the
					// entered characters; the selected character is always replaced.
					if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsEnterChar(character.characterNum))
						LobbyResult.SetEnterCharacterFromServer(character);
					LobbyResult.SetSelctedCharacter(character);
					Lobby_Tab_Character_Status.Instance.SetCurrentGrade((int)character.characterGrade);
					MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();
					MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();
				});
				// The popup is hidden right after the purchase starts, without waiting for the
				// callback.
				gameObject.SetActive(false);
				break;
			case "Close":
				gameObject.SetActive(false);
				break;
		}
	}
}
