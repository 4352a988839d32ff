/*
 * Drives one shop skin cell. UpdateSkin renames the GameObject by list index and clears the owned
 * flag, and SetShopSkinInfo fills the name, texture, owned badge, price, currency icon, sale tag
 * and new tag from a CharacterSkin and its product entry. originPrice is shared state read by
 * SetBuyType and SetPromition, so it must be stored before either one formats the price label; the
 * stored skin is later read by the click handler.
 */
using UnityEngine;
using BlackSurvival.Model;

public class ShopSkin : MonoBehaviour
{
	#region


	public UILabel		lbShopSkinName;
	public UILabel		lbShopSkinGemPrice;
	public UISprite     sprBuyType;
	public UITexture	texShopSkinImg;

	public GameObject	objShopSkin_Status_Have;
	public GameObject	objShopSkin_Status_Have_None;
	public GameObject saleTag;
	public UILabel saleTagLabel;
	public UILabel lbSalePrice;
	public GameObject newTag;

	private const string SHOP_SKIN_NAME_HAVE = "Content_Shop_Skin_Have_{0}";
	private const string SHOP_SKIN_NAME_HAVE_NONE = "Content_Shop_Skin_Have_None_{0}";

    bool          isHaveSkin;
	int			 originPrice;
	CharacterSkin skin;
    #endregion

    public void UpdateSkin( bool _isHaveSkin, int _skinIndex )
	{
		// Init below sets the owned flag back to false, so after this call the badge always shows
		// not-owned and _isHaveSkin only affects the object name.
		isHaveSkin = _isHaveSkin;
		originPrice = 0;
		SetObjectReNameByShopSkinListIndex( _isHaveSkin, _skinIndex );

		Init();
	}

    /// <summary>
    /// ShopSkin's Init!
    /// </summary>
    public void Init()
    {
        Shop_Skin_Have_Status = false;
    }

	public ShopSkin SetShopSkinInfo( CharacterSkin skin)
	{
		this.skin = skin;
		ProductConfigCharacterSkin skinProduct = GameDB.product.FindCharacterSkin( skin.characterSkinType );

		Shop_Skin_Name = LocalizationDB.CharacterSkinSlotName( skinProduct.characterSkinType );

		SetShopSkinImg( skinProduct.characterSkinType );
		Shop_Skin_Have_Status = skin.owned;

		// This runs before SetOriginPrice, so for an owned skin it is the final price write and
		// shows whatever originPrice already held, which is 0 after UpdateSkin.
		SetPromition( null );
		if ( ! skin.owned )
		{
			// Order matters here: the price is stored, SetBuyType writes it plainly, and then a
			// promotion may restyle it as struck through next to a sale price.
			SetOriginPrice( (int)skinProduct.originalPrice );
			SetBuyType( skinProduct.purchaseMethod );

			if( Lobby_Product_Manager.inst.IsExistPromotion( skinProduct.productId ))
			{
				SetPromition( Lobby_Product_Manager.inst.GetSaleProduct( skinProduct.productId ) );
			}
		}

		SetNewProduct( Lobby_Product_Manager.inst.IsNewProduct( skinProduct.productId ) );

		return this;
	}
	
	#region Properties
	public bool Shop_Skin_Have_Status
	{
		get
		{
			return isHaveSkin;
		}

		set
		{
			isHaveSkin = value;
			if ( isHaveSkin )
			{ 
				objShopSkin_Status_Have.SetActive ( true );
				objShopSkin_Status_Have_None.SetActive ( false );
			}
			else
			{
				objShopSkin_Status_Have.SetActive ( false );
				objShopSkin_Status_Have_None.SetActive ( true );
			}
		}
	}

	public string Shop_Skin_Name
	{
		get
		{
			return lbShopSkinName.text;
		}

		set
		{
			lbShopSkinName.text = value;
		}
	}

	public string Shop_Skin_Buy_Price
	{
		get 
		{ 
			return lbShopSkinGemPrice.text; 
		}

		set
		{
			lbShopSkinGemPrice.text = value;
		}
	}
    #endregion

	public void SetBuyType( PurchaseMethod buyType )
	{
		switch( buyType )
		{
			// Currency-priced skins show the icon with a left-pivoted price beside it, and the
			// sale price label stays hidden until SetPromition shows it.
			case PurchaseMethod.GOLD:
			case PurchaseMethod.GEM:
				sprBuyType.gameObject.SetActive( true );
				lbSalePrice.gameObject.SetActive( false );

				sprBuyType.spriteName = buyType.GetSpriteName();

				lbShopSkinGemPrice.pivot = UIWidget.Pivot.Left;
				lbShopSkinGemPrice.text = originPrice.ToString();
				lbShopSkinGemPrice.transform.localPosition = new Vector3(-3.8f, -93f, 0f);
				break;
			// With no purchase method the icon is hidden and a centred localized message replaces
			// the number; other methods change nothing.
			case PurchaseMethod.NONE:
				sprBuyType.gameObject.SetActive( false );
				lbSalePrice.gameObject.SetActive( false );

				lbShopSkinGemPrice.pivot = UIWidget.Pivot.Center;
				lbShopSkinGemPrice.transform.localPosition = new Vector3(0f, -93f, 0f);
				lbShopSkinGemPrice.text = LocalizationDB.Dynamic( "구매불가" );
				break;
		}
	}

	public void disposeRf()
	{

		// Drops texture references from both the material and the widget; the textures themselves
		// are not destroyed here.
		if (texShopSkinImg.material != null && texShopSkinImg.material.mainTexture != null)
		{
			texShopSkinImg.material.mainTexture = null;
		}

		if (texShopSkinImg.mainTexture != null)
		{
			texShopSkinImg.mainTexture = null;
		}
	}

	public void SetShopSkinImg( int _charSKinType )
	{
		texShopSkinImg.mainTexture = GameDB.character.GetSkinTexture( _charSKinType );
	}

	public void SetOriginPrice( int originPrice )
	{
		this.originPrice = originPrice;
	}

	public void SetPromition( Product saleProduct )
	{
		// The null path hides only the tag and rewrites the price; the sale price label and the
		// price label's position keep whatever earlier calls left.
		if ( saleProduct == null )
		{
			saleTag.SetActive( false );
			lbShopSkinGemPrice.text = originPrice.ToString();

			return;
		}

		// With discountPercent 20 and originPrice 500, the tag reads -20%, the label drops to y
		// -102 and shows 500 struck through by the [s] markup, and lbSalePrice shows salePrice.
		if ( saleProduct.promotion.discountPercent > 0 )
		{
			saleTag.SetActive( true );
			lbSalePrice.gameObject.SetActive( true );

			saleTagLabel.text = string.Format( "-{0}%", saleProduct.promotion.discountPercent );
			lbShopSkinGemPrice.transform.localPosition = new Vector3( lbShopSkinGemPrice.transform.localPosition.x, -102f );
			lbShopSkinGemPrice.text = string.Format(  "[s]{0}[/s]", originPrice );

			lbSalePrice.text = saleProduct.salePrice.ToString();
		}
		else
		{
			saleTag.SetActive( false );
			lbSalePrice.gameObject.SetActive( false );
			lbShopSkinGemPrice.text = originPrice.ToString();
			lbShopSkinGemPrice.transform.localPosition = new Vector3( lbShopSkinGemPrice.transform.localPosition.x, -93f );
		}
	}

	public void SetNewProduct( bool isNew )
	{
		newTag.SetActive( isNew );
	}

	#region Callback Method
	private void OnClickShopSkinForDetailInfo( GameObject _gameObj )
    {
        SoundManager.Instance.PlaySoundFX( SoundFXType.UI_BTN );

		int skinType = skin.characterSkinType;

		// The character is selected from the skin type first, so the LobbyResult.selectedChar read
		// on the next line is the one that owns this skin.
		LobbyResult.SetSelctedCharacter( Lobby_Data_Checker.Instance.GetSelectedCharIndexBySkinType( skinType ) );

		Lobby_Request_Manager.Instance.GetSelectedCharSkinListAndShowPanel( LobbyResult.selectedChar.characterClass, skinType );
    }
	#endregion

	private void SetObjectReNameByShopSkinListIndex( bool _isHaveSkin, int _skinIndex )
	{
		if (_isHaveSkin)
		{
			// For example, index 3 gives Content_Shop_Skin_Have_3 when owned and
			// Content_Shop_Skin_Have_None_3 otherwise.
			name = string.Format( SHOP_SKIN_NAME_HAVE, _skinIndex );
		}
		else
		{
			name = string.Format( SHOP_SKIN_NAME_HAVE_NONE, _skinIndex );
		}
	}
}
