using UnityEngine;
using BlackSurvival.Model;

/// <summary>
/// One skin slot of the character skin tab. As a struct, copies share the slot's scene objects but
/// not the cached status fields. The slot is renamed after its index in selectedCharSkinList, which
/// the tab's click handlers read back from the slot's name.
/// </summary>
public struct SelectedCharSkin
{
	public enum SelectedCharSkinStatus
	{
		NONE,				// 판매 불가
		BUY_SKIN,			// 구매 가능
		BUY_DEFAULT_SKIN,	// 미보유 캐릭터의 기본 스킨
		HAVE,				// 보유
		SELECTED,			// 장착중
		ENTER				// 출전 캐릭터의 장착 스킨
	}

	public enum SelectedCharSkinPreviewStatus
	{
		NONE,
		SELECTED
	}

	private const string SKIN_SLOT_NAME = "Obj_Character_Skin_{0}";

	private UITexture texSkinImg;
	private UILabel lbSkinName;
	private UILabel lbSkinPrice;
	private GameObject objBtnBuy;
	private GameObject objBtnHave;
	private GameObject objBtnSelected;
	private GameObject objEnter;
	private GameObject objNotForSale;
	private GameObject objPreviewSelected;
	private GameObject objSaleMark;
	private UILabel lbDiscountPercent;

	private SelectedCharSkinStatus eSkinStatus;
	private SelectedCharSkinPreviewStatus ePreviewStatus;

	public SelectedCharSkin(Transform _transSlot, int _skinIndex)
	{
		_transSlot.name = string.Format(SKIN_SLOT_NAME, _skinIndex);

		texSkinImg			= _transSlot.FindChild("Texture_Character_Skin_Img").GetComponent<UITexture>();
		lbSkinName			= _transSlot.FindChild("Label_Character_Skin_Name").GetComponent<UILabel>();
		objBtnBuy			= _transSlot.FindChild("Obj_Character_Skin_State/Btn_Character_Skin_Buy").gameObject;
		lbSkinPrice			= objBtnBuy.transform.FindChild("Label_Character_Skin_Price").GetComponent<UILabel>();
		objBtnHave			= _transSlot.FindChild("Obj_Character_Skin_State/Btn_Character_Skin_Have").gameObject;
		objBtnSelected		= _transSlot.FindChild("Obj_Character_Skin_State/Btn_Character_Skin_Selected").gameObject;
		objEnter			= _transSlot.FindChild("Obj_Character_Skin_State/Spr_Character_Skin_Enter").gameObject;
		objNotForSale		= _transSlot.FindChild("Obj_Character_Skin_State/Spr_Character_Skin_NotForSale").gameObject;
		objPreviewSelected	= _transSlot.FindChild("Spr_Character_Skin_Preview_Selected").gameObject;
		objSaleMark			= _transSlot.FindChild("SaleMark").gameObject;
		lbDiscountPercent	= _transSlot.FindChild("SaleMark/Label").GetComponent<UILabel>();

		eSkinStatus			= SelectedCharSkinStatus.NONE;
		ePreviewStatus		= SelectedCharSkinPreviewStatus.NONE;
	}

	public SelectedCharSkinStatus Selected_Char_Skin_Status
	{
		get { return eSkinStatus; }
		set
		{
			eSkinStatus = value;
			// BUY_DEFAULT_SKIN is bought with the character, so its slot shows no button.
			objBtnBuy.SetActive(eSkinStatus == SelectedCharSkinStatus.BUY_SKIN);
			objBtnHave.SetActive(eSkinStatus == SelectedCharSkinStatus.HAVE);
			objBtnSelected.SetActive(eSkinStatus == SelectedCharSkinStatus.SELECTED);
			objEnter.SetActive(eSkinStatus == SelectedCharSkinStatus.ENTER);
			objNotForSale.SetActive(eSkinStatus == SelectedCharSkinStatus.NONE);
		}
	}

	public SelectedCharSkinPreviewStatus Selected_Char_Skin_Preview_Status
	{
		get { return ePreviewStatus; }
		set
		{
			ePreviewStatus = value;
			objPreviewSelected.SetActive(ePreviewStatus == SelectedCharSkinPreviewStatus.SELECTED);
		}
	}

	public string Selected_Char_Skin_Name
	{
		get { return lbSkinName.text; }
		set { lbSkinName.text = value; }
	}

	public void SetSelectedCharSkinImg(int _skinType)
	{
		texSkinImg.mainTexture = GameDB.character.GetProfileSprite(_skinType);
	}

	/// <summary>
	/// Owned and equipped skins start out as the previewed one, the others do not.
	/// </summary>
	public void SetSelectedCharSKinPreviewStatus(SelectedCharSkinStatus _skinStatus)
	{
		if (_skinStatus == SelectedCharSkinStatus.SELECTED || _skinStatus == SelectedCharSkinStatus.ENTER)
			Selected_Char_Skin_Preview_Status = SelectedCharSkinPreviewStatus.SELECTED;
		else
			Selected_Char_Skin_Preview_Status = SelectedCharSkinPreviewStatus.NONE;
	}

	public void SetSelectedCharSkinPrice(object _price)
	{
		lbSkinPrice.text = _price.ToString();
	}

	public void SetPromotion(Product saleProduct)
	{
		// A zero or negative discount hides the mark, as on the character list.
		if (saleProduct == null || saleProduct.promotion.discountPercent <= 0)
		{
			objSaleMark.SetActive(false);
			return;
		}

		objSaleMark.SetActive(true);
		lbDiscountPercent.text = string.Format("-{0}%", saleProduct.promotion.discountPercent);
	}

	public void disposeRf()
	{
		if (texSkinImg.mainTexture != null)
			texSkinImg.mainTexture = null;
	}
}
