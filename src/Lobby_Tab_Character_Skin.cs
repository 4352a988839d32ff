/*
 * Fills a character's skin panel. It binds up to ten pre-built skin cells under a scroll grid, so
 * InitConnectObject must run before any refresh. A refresh writes the character title and builds
 * one SelectedCharSkin entry per skin in LobbyResult.selectedCharSkinList, taking each status and
 * price text from ownership, the entered character and product or promotion data. Click handlers
 * read a skin index from the clicked object's parent names, then open a purchase popup, ask the
 * server to change the entered skin, or move the preview. Their callbacks replace shared
 * LobbyResult data and ask Lobby_UIData_Refresher to redraw.
 */
using UnityEngine;
using System;
using BlackSurvival.Model;

// Character_Skin ( Lobby_Tab_Character_Skin.cs )
// 캐릭터 스킨 창에서 개별 스킨의 정보를 구조체로 전달.
// 또한, 캐릭터마다 스킨 선택창에 타이틀 명 ( 꼬마 나이리 ) 처럼, 해당 캐릭터의 이름과 직업명 출현
public class Lobby_Tab_Character_Skin : MonoBehaviour
{
    const byte MAX_SKIN_COUNT_PER_CHAR  = 10;   // 클라이언트에선 캐릭터당 최대 10개의 스킨을 가질 수 있도록 한다.
    const byte SCROLL_ABLE_SKIN_COUNT   = 5;    // 해당 갯수 이상 넘어가면 스킨 컨테이너 스크롤 뷰가 활성화 됨.
    const int CELL_HEIGHT = 258;                // 캐릭터 스킨 셀 높이.

    /// <summary>
    /// Cell objects in grid order; index 0 holds Obj_Character_Skin_1. Filled by InitConnectObject.
    /// </summary>
    public GameObject[] arrSelectedCharSkin;
    /// <summary>
    /// One entry per skin in LobbyResult.selectedCharSkinList, rebuilt on every list refresh; its
    /// indices match both the skin list and arrSelectedCharSkin.
    /// </summary>
    public SelectedCharSkin[] arrSelectedCharSkinStruct;
    private UIGrid gridSelectedCharSkinGroup;
    private UIScrollView scrollViewInSelectedCharSkinPanel;
    /// <summary>
    /// Scratch reference for the entry being built in SetSelectedCharSkinInfo; it carries no
    /// meaning between calls.
    /// </summary>
    private SelectedCharSkin tempSelectedCharSkinStruct;

    #region LifeCycle
    private static Lobby_Tab_Character_Skin instance;
    public static Lobby_Tab_Character_Skin Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    public void InitConnectObject()
    {
        // Lookups use exact child names; if a child is missing or renamed, FindChild gives null
        // and the chained GetComponent or FindChild call throws.
        scrollViewInSelectedCharSkinPanel   = gameObject.transform.FindChild("Scroll_Character_Skin").GetComponent<UIScrollView>();
        gridSelectedCharSkinGroup           = scrollViewInSelectedCharSkinPanel.transform.FindChild("Grid_Character_Skin").GetComponent<UIGrid>();

        arrSelectedCharSkin = new GameObject[MAX_SKIN_COUNT_PER_CHAR];

        // Cell names are 1-based while the array is 0-based: for i = 3, Obj_Character_Skin_3 goes
        // into slot 2. All ten cells must exist under the grid.
        for(byte i = 1 ; i <= MAX_SKIN_COUNT_PER_CHAR ; i ++)
        {
            arrSelectedCharSkin[i-1] = gridSelectedCharSkinGroup.transform.FindChild("Obj_Character_Skin_" + i.ToString()).gameObject;
        }
    }
    #endregion

    #region 상위 상태 refeshTotalUIDataInThisPanel
    public void RefeshTotalUIDataInThisPanel()
    {
        RefreshSelectedCharSkinTitle();
        SortSelectedCharSkinList();
    }
    public void RefreshSelectedCharSkinTitle()
    {
        // Builds a "Name : Title" string from LobbyResult.selectedChar's data and hands it to the
        // character tab.
        Lobby_Tab_Character.Instance.Selected_Char_Name_Title = string.Format("{0} : {1}", LobbyResult.selectedChar.CharData.Name, LobbyResult.selectedChar.CharData.Title);
    }
    #endregion

    #region 내부 로직
    CharacterSkin selectedCharSkin;
    /// <summary>
    /// Skin that a purchase or entry-skin change acts on. The purchase callback reads it when the
    /// server answers, not when the popup opened.
    /// </summary>
    public CharacterSkin Selected_Char_Skin { set{ selectedCharSkin = value; } get { return selectedCharSkin; } }

    #region Sort list (in Init)

    public void SortSelectedCharSkinList()
    {
        MakeSelectedCharSkinList();
    }

    /// <summary>
    /// Stops at the smaller of the array length and the current skin list's count, because the list
    /// can be replaced (for example after a purchase) without the array being rebuilt. Returns at
    /// once when either is null or empty.
    /// </summary>
    public void disposeRf()
    {
        if (arrSelectedCharSkinStruct == null || arrSelectedCharSkinStruct.Length <= 0)
            return;
        if (LobbyResult.selectedCharSkinList == null || LobbyResult.selectedCharSkinList.Count <= 0)
        {
            return;
        }
        for (byte i = 0; i < arrSelectedCharSkinStruct.Length; i++)
        {
            if (i < LobbyResult.selectedCharSkinList.Count)
            {
                arrSelectedCharSkinStruct[i].disposeRf();
            }
        }
    }

    private void MakeSelectedCharSkinList()
    {
        // The entry array matches the list size, while the loop walks all MAX_SKIN_COUNT_PER_CHAR
        // cells. Cells below the list count are shown and filled, and the rest are hidden. With 3
        // skins, cells 0–2 show and 3–9 hide; skins past the tenth get no cell.
        arrSelectedCharSkinStruct = new SelectedCharSkin[LobbyResult.selectedCharSkinList.Count];

        for(byte i = 0 ; i < MAX_SKIN_COUNT_PER_CHAR ; i ++)
        {
            if(i < LobbyResult.selectedCharSkinList.Count)
            {
                arrSelectedCharSkin[i].SetActive(true);
                SetSelectedCharSkinInfo(arrSelectedCharSkin[i].transform, LobbyResult.selectedCharSkinList[i], i);
            }
            else
            {
                arrSelectedCharSkin[i].SetActive(false);
            }
        }

        // Re-lays out the grid after cells were shown or hidden.
        gridSelectedCharSkinGroup.Reposition();
    }

    // Add(in Init)
    private void SetSelectedCharSkinInfo(Transform _transSelectedCharSkin, CharacterSkin _eCharSkin, int _selectedCharSkinIndex)
    {
        // A skin is the default one when it equals the class's default skin type in GameDB.
        // Default skins never get product data, so skinData stays null for them.
        bool isDefaultSkin = GameDB.character.GetDefaultSkinType(LobbyResult.selectedChar.characterClass) == _eCharSkin.characterSkinType;

        // 기본 스킨이 아닐 경우 상품 정보를 가져온다. null 일 수 있음.
        ProductConfigCharacterSkin skinData = null;
        if(!isDefaultSkin)
            skinData = GameDB.product.FindCharacterSkin(_eCharSkin.characterSkinType);

        // The status is set before SetSelectedCharSKinPreviewStatus because that call is passed
        // the status.
        tempSelectedCharSkinStruct = new SelectedCharSkin(_transSelectedCharSkin, _selectedCharSkinIndex);
        tempSelectedCharSkinStruct.SetSelectedCharSkinImg(_eCharSkin.characterSkinType);
        tempSelectedCharSkinStruct.Selected_Char_Skin_Status = GetSelectedCharSkinStatus(_eCharSkin, isDefaultSkin, skinData);
        
        // 스킨 이름 설정
        tempSelectedCharSkinStruct.Selected_Char_Skin_Name = LocalizationDB.CharacterSkinSlotName(_eCharSkin.characterSkinType);

        tempSelectedCharSkinStruct.SetSelectedCharSKinPreviewStatus(tempSelectedCharSkinStruct.Selected_Char_Skin_Status);
        // Stored at the skin's list index so the click handlers can use the same index.
        arrSelectedCharSkinStruct[_selectedCharSkinIndex] = tempSelectedCharSkinStruct;

        // 기본 스킨이 아닐 경우 처리.
        if(!isDefaultSkin && skinData != null)
        {
            // A NONE purchase method shows a localized not-for-sale text. An active promotion
            // shows the original price struck through with NGUI [s] tags and then the sale price,
            // e.g. "[s]500[/s] 300". Other skins show the plain original price. Default skins and
            // skins without product data get no price or promotion here.
            if(skinData.purchaseMethod == PurchaseMethod.NONE)
            {            // 판매 불가 처리.
                tempSelectedCharSkinStruct.SetPromotion(null);
                tempSelectedCharSkinStruct.SetSelectedCharSkinPrice(LocalizationDB.Dynamic("구매불가"));
            }
            else
            {
                if (MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion(skinData.productId))
                {
                    var promotion = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetSaleProduct(skinData.productId);
                    tempSelectedCharSkinStruct.SetPromotion(promotion);
                    tempSelectedCharSkinStruct.SetSelectedCharSkinPrice(string.Format("[s]{0}[/s] {1}", skinData.originalPrice, promotion.salePrice));
                }
                else
                {
                    tempSelectedCharSkinStruct.SetPromotion(null);
                    tempSelectedCharSkinStruct.SetSelectedCharSkinPrice(skinData.originalPrice);
                }
            }
        }
        // 기본 스킨일 경우 상품 설정 하지 않음.
    }
    #endregion

    /// <summary>
    /// If the character is purchased or free, the active skin is ENTER when this character is the
    /// entered one and SELECTED otherwise. An owned skin is HAVE, and a non-owned skin is NONE when
    /// its product cannot be bought and BUY_SKIN otherwise, even with no product data. If the
    /// character is not owned, skin ownership is not checked: product data decides NONE or
    /// BUY_SKIN, and missing data, as for a default skin, gives BUY_DEFAULT_SKIN.
    /// </summary>
    private SelectedCharSkin.SelectedCharSkinStatus GetSelectedCharSkinStatus(CharacterSkin _eCharSkin, bool isDefaultSkin, ProductConfigCharacterSkin skinData)
    {
        SelectedCharSkin.SelectedCharSkinStatus result;

        // 구매한 캐릭터 일때 ( 무료 인원 포함 )
        if(MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsPurchasedORFreeChar(LobbyResult.selectedChar))
        {
            if(MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsEnterChar(LobbyResult.selectedChar.characterNum))
            {
                if (LobbyResult.selectedChar.activeCharacterSkinType == _eCharSkin.characterSkinType)
                {
                    result = SelectedCharSkin.SelectedCharSkinStatus.ENTER;
                }
                else if(_eCharSkin.owned)
                {
                    result = SelectedCharSkin.SelectedCharSkinStatus.HAVE;
                }
                else
                {
                    if (skinData != null && skinData.purchaseMethod == PurchaseMethod.NONE)
                        result = SelectedCharSkin.SelectedCharSkinStatus.NONE;
                    else
                        result = SelectedCharSkin.SelectedCharSkinStatus.BUY_SKIN;
                }
            }
            else
            {
                if(LobbyResult.selectedChar.activeCharacterSkinType == _eCharSkin.characterSkinType)
                    result = SelectedCharSkin.SelectedCharSkinStatus.SELECTED;
                else if(_eCharSkin.owned)
                    result = SelectedCharSkin.SelectedCharSkinStatus.HAVE;
                else
                {
                    if (skinData != null && skinData.purchaseMethod == PurchaseMethod.NONE)
                        result = SelectedCharSkin.SelectedCharSkinStatus.NONE;
                    else
                        result = SelectedCharSkin.SelectedCharSkinStatus.BUY_SKIN;
                }
            }
        }
        // 구매하지 않았을때 ( 가격 책정 )
        else
        {
            if(skinData != null)
            {
                if (skinData.purchaseMethod == PurchaseMethod.NONE)
                    result = SelectedCharSkin.SelectedCharSkinStatus.NONE;
                else
                    result = SelectedCharSkin.SelectedCharSkinStatus.BUY_SKIN;
            }
            else
                result = SelectedCharSkin.SelectedCharSkinStatus.BUY_DEFAULT_SKIN;
        }
        return result;
    }

    // Preview(in Init) - Auto Selected Skin Set
    private void SetSelctedCharSkinPreviewStatus(int _selectedCharSkinIndex)
    {
        // Exactly one entry becomes SELECTED and the others NONE. With 4 skins and index 2 the
        // result is NONE, NONE, SELECTED, NONE; an index outside the list leaves every entry NONE.
        for(byte i = 0 ; i < LobbyResult.selectedCharSkinList.Count ; i ++)
        {
            if(i == _selectedCharSkinIndex)
            {
                arrSelectedCharSkinStruct[i].Selected_Char_Skin_Preview_Status = SelectedCharSkin.SelectedCharSkinPreviewStatus.SELECTED;
            }
            else
            {
                arrSelectedCharSkinStruct[i].Selected_Char_Skin_Preview_Status = SelectedCharSkin.SelectedCharSkinPreviewStatus.NONE;
            }
        }
    }
    #endregion

    #region 외부 Buy Skin(CheckSelected, SelectOption, Selected CharSkin)

    #region Buy Skin (Selected Skin Event Check, PopUp, Buy, Result Renewal UI Data)
    /// <summary>
    /// Looks the product up again by skin type and stops with an error log when there is none.
    /// NONE-method products are blocked with an alert. Otherwise the popup's confirm callback runs
    /// BuySkin.
    /// </summary>
    private void OnClickSetSkinProductAndShowSelectBuyPopUp(CharacterSkin selectedCharSkin)
    {
        ProductConfigCharacterSkin product = GameDB.product.FindCharacterSkin(selectedCharSkin.characterSkinType);

        if(product == null)
        {
            ArchLogger.Error("[Lobby_Tab_Character_Skin.OnClickSetSkinProductAndShowSelectBuyPopUp] skin product is null");
            return;
        }

        if(product != null)
        {
            if(product.purchaseMethod == PurchaseMethod.NONE)
            {
                PopUpControl.inst.Alert(LocalizationDB.Dynamic("구매 불가"), LocalizationDB.Dynamic("시즌1 사자리그 이상\\n달성한 분들께만\\n지급된 한정 스킨입니다."), null);
                return;
            }

            // The price text starts as the original price; an active promotion replaces it with
            // the struck-through original and the sale price, both from the sale product.
            string goldPriceString = product.originalPrice.ToString();
            Product saleProduct;

            // Set before the popup so BuySkin's callback knows which skin to equip.
            Selected_Char_Skin = selectedCharSkin;

            if ( MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion( product.productId ) )
            {
                saleProduct     = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetSaleProduct( product.productId );
                goldPriceString = string.Format("[s]{0}[/s] {1}", saleProduct.originalPrice, saleProduct.salePrice);
            }

            PopUpControl.inst.PurcharseSkinPopup(LocalizationDB.Dynamic("스킨"), Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(을)를 구매하시겠습니까?", LocalizationDB.CharacterSkinName(selectedCharSkin.characterSkinType))), goldPriceString, product.purchaseMethod, selectedCharSkin.characterSkinType, () =>
            {
                BuySkin(product);
            });
        }
    }

    /// <summary>
    /// In the purchase callback, the server's skin list replaces LobbyResult.selectedCharSkinList.
    /// The bought skin becomes the active skin of the selected character and, through
    /// SetEnterCharacterByNumber, of the entered character. The enter frame, this tab and the
    /// currency display are then refreshed before the reward popup.
    /// </summary>
    private void BuySkin(ProductConfigCharacterSkin product)
    {
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(product, result => {
            LobbyResult.selectedCharSkinList = result.purchaseResult.characterSkins;

            // Order matters: the selected character is updated first, then made the entered
            // character, then enterChar's skin is set so it matches the object
            // SetEnterCharacterByNumber put there.
            LobbyResult.selectedChar.activeCharacterSkinType = Selected_Char_Skin.characterSkinType;
            LobbyResult.SetEnterCharacterByNumber(LobbyResult.selectedChar.characterNum);
            LobbyResult.enterChar.activeCharacterSkinType = Selected_Char_Skin.characterSkinType;

            MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
            MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterSkin();
            MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();

            SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN_READY);

            PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("스킨을 구매하였습니다."), PopupImageFormat.SKIN, product.characterSkinType, string.Empty, true);
        });
    }
    #endregion

    #region OnClick Event

    private void OnClickBuySkin(GameObject _gameObj)
    {
        // Only purchased or free characters can buy skins. For others, a two-button alert offers
        // to return to the status tab through Lobby_Tab_Character.ReturnStatusTab.
        if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsPurchasedORFreeChar(LobbyResult.selectedChar))
        {
            // StringUtil.GetLastIndexString is applied to the button's grandparent name, and the
            // result, converted with Convert.ToInt32, indexes the skin list.
            int selectedCharSkinIndex = Convert.ToInt32(StringUtil.GetLastIndexString(_gameObj.transform.parent.parent.name));
            OnClickSetSkinProductAndShowSelectBuyPopUp(LobbyResult.selectedCharSkinList[selectedCharSkinIndex]);
        }
        else
        {
            PopUpControl.inst.TwoButtonAlert( string.Empty, LocalizationDB.Dynamic( "보유하지 않은 캐릭터입니다. 구매하러 갈까요?" ), new EventDelegate.Callback( Lobby_Tab_Character.Instance.ReturnStatusTab ), null );
        }
    }

    /// <summary>
    /// Preview clicks take the index from the button's direct parent name, one level up instead of
    /// two. A FormatException is logged, and the preview then stays as it was.
    /// </summary>
    private void OnClickChagnePicFrameImg(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX( SoundFXType.UI_BTN );
        try
        {
            int selectedCharSkinIndex = Convert.ToInt32(StringUtil.GetLastIndexString(_gameObj.transform.parent.name));

            ChangeSelcetedPrivewSkin(selectedCharSkinIndex);
        }
        catch   (FormatException e)
        {
            ArchLogger.Error(e.ToString());
        }
    }
    
    #region 선택한 스킨 미리보기 변경
    /// <summary>
    /// Marks the preview entry, scrolls to the cell's local y using CELL_HEIGHT and has the picture
    /// frame show that skin. The index must be valid for both the skin list and
    /// arrSelectedCharSkin.
    /// </summary>
    public void ChangeSelcetedPrivewSkin(int selectedCharSkinIndex)
    {
        SetSelctedCharSkinPreviewStatus(selectedCharSkinIndex);
        scrollViewInSelectedCharSkinPanel.FocusPosition(arrSelectedCharSkin[selectedCharSkinIndex].gameObject.transform.localPosition.y, CELL_HEIGHT);
        Lobby_Tab_Character_PicFrame.Instance.ChangePicFrameImgBySelectedSkin(selectedCharSkinIndex);
    }
    
    #endregion
    private void OnClickSetEnterSkin(GameObject _gameObj)
    {
        try
        {
            // The index comes from the grandparent name, as for the buy button.
            int selectedCharSkinIndex = Convert.ToInt32(StringUtil.GetLastIndexString(_gameObj.transform.parent.parent.name));

            var _selectedCharSkin = LobbyResult.selectedCharSkinList[selectedCharSkinIndex];
            Selected_Char_Skin = _selectedCharSkin;
            // Asks the server to change this character's skin. In the callback the selected
            // character becomes the entered one, and the enter frame and this tab are redrawn
            // before an alert.
            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.ChagneSkinType(_selectedCharSkin.characterNum, _selectedCharSkin.characterSkinType, () =>
            {
                LobbyResult.SetEnterCharacterByNumber(LobbyResult.selectedChar.characterNum);
                MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
                MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterSkin();
                PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("스킨 변경 및 출전 캐릭 변경 성공"), null);
            });
        }
        catch(FormatException e)
        {
            ArchLogger.Error( e.ToString() );
        }
    }

    /// <summary>
    /// Dispatches on what StringUtil.GetLastIndexString returns for the clicked object's own name.
    /// Close closes the top panel, Buy starts a purchase, and Have and Selected both set the
    /// entered skin; any other name only plays the click sound.
    /// </summary>
    private void OnClickCharacterSKin(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX( SoundFXType.UI_BTN );
        switch( StringUtil.GetLastIndexString( _gameObj.name ) )
        {
            case "Close":
                MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
                break;
            case "Buy":
                OnClickBuySkin( _gameObj );
                break;
            case "Have":
			case "Selected":
				OnClickSetEnterSkin( _gameObj );
                break;
        }
    }
    #endregion
    #endregion
}
