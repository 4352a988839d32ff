/*
 * Builds and drives the lobby shop's currency tab. ShopItem binds one product record to a slot
 * object's child labels and sprites, filling in name, description, price, image and
 * purchase-method icon from localization and product data. It locks the slot and hides the price
 * when the user's league check says so. Lobby_Tab_Shop_Currency first caches ten fixed slot
 * objects in InitConnectObject, then wraps each one in a ShopItem with a product looked up by id
 * in SetProductStruct, so these must run in that order. Clicks on the slots lead to a gold or a
 * gem purchase path, and both confirm through the same popup before buying.
 */
using UnityEngine;
using BlackSurvival.Model;

/// <summary>
/// Being a struct, each copy held in arrPurchaseItem or passed to a purchase method gets its own
/// field values but points at the same UI components, so fields changed on a copy do not reach the
/// array element.
/// </summary>
public struct ShopItem
{
    /// <summary>
    /// Name given to the slot's root object, with the product id appended, e.g.
    /// "Content_Shop_Item_GDGM001".
    /// </summary>
    const string SHOP_ITEM_OBJ_NAME = "Content_Shop_Item_{0}";

    /// <summary>
    /// Product record shown by this slot; both purchase paths read its id, price, purchase method,
    /// type and amount from here.
    /// </summary>
    ProductConfigData shopItemProduct;

    string productId;
    UILabel lbShopItemName;
    UILabel lbShopItemDesc;
    UILabel lbShopItemPrice;
    UISprite sprShopItemImg;
    UISprite sprShopItemPurchaseMethodIcon;
    /// <summary>
    /// Sprite name last set by SetShopItemImg; the confirmation popup shows this image through
    /// GetShopItemImgName.
    /// </summary>
    string shopItemImgName;
    /// <summary>
    /// Popup text held only in memory and shown in the confirmation popup, not on a label; it stays
    /// empty for "NCGM001".
    /// </summary>
    string shopItemPopUpDesc;

    /// <summary>
    /// Optional cover shown when the slot is locked; null when the slot has no "Lock" child.
    /// </summary>
    GameObject lockObj;

    /// <summary>
    /// The four label and image children are looked up by fixed names, so every slot object must
    /// contain them.
    /// </summary>
    public ShopItem(Transform _transParent, ProductConfigData _product)
    {
        _transParent.gameObject.name = string.Format(SHOP_ITEM_OBJ_NAME, _product.productId);

        shopItemProduct = _product;
        lbShopItemName = _transParent.FindChild("Label_Shop_Item_Name").GetComponent<UILabel>();
        lbShopItemDesc = _transParent.FindChild("Label_Shop_Item_Desc").GetComponent<UILabel>();
        lbShopItemPrice = _transParent.FindChild("Label_Shop_Item_Price").GetComponent<UILabel>();
        sprShopItemImg = _transParent.FindChild("Spr_Shop_Item_Product").GetComponent<UISprite>();

        // The lock and purchase-method icon are optional; when missing they stay null and Init and
        // SetShopItemPurchaseMethodIcon skip them.
        if (_transParent.FindChild("Lock") != null)
        {
            lockObj = _transParent.FindChild("Lock").gameObject;
        }
        else
        {
            lockObj = null;
        }

        if (_transParent.FindChild("Icon_Shop_Item_Buy_Type") != null)
        {
            sprShopItemPurchaseMethodIcon = _transParent.FindChild("Icon_Shop_Item_Buy_Type").GetComponent<UISprite>();
        }
        else
        {
            sprShopItemPurchaseMethodIcon = null;
        }

        // A struct constructor must assign every field before calling an instance method, so these
        // are set before Init runs.
        shopItemPopUpDesc = string.Empty;
        shopItemImgName = string.Empty;
        productId = _product.productId;
        Init();
    }

    /// <summary>
    /// Fills the slot in order: name, description, popup text, price, image, then lock state; the
    /// lock branch comes last so it can blank the price set just above.
    /// </summary>
    void Init()
    {
        Shop_Item_Name = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Shop_Item_Name, productId);

        // Gold and gem bundles show their amount as a plain number, e.g. an originalAmount of 500
        // shows "500"; all other types use localized text.
        if (shopItemProduct.productType == ProductType.GOLD || shopItemProduct.productType == ProductType.GEM)
        {
            Shop_Item_Desc = shopItemProduct.originalAmount.ToString();
        }
        else
        {
            Shop_Item_Desc = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Shop_Item_Desc, productId);
        }

        if (productId != "NCGM001")
        {
            Shop_Item_PopUp_Desc = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Shop_Item_PopUp_Desc, productId);
        }

        // In-app prices are formatted by Lobby_InAppPurchase from the product id, with
        // originalPrice cast to int passed in; other methods show the raw price.
        if (shopItemProduct.purchaseMethod == PurchaseMethod.IAP)
        {
            Shop_Item_Price = Lobby_InAppPurchase.Instance.GetLocalizedPrice(shopItemProduct.productId, (int)shopItemProduct.originalPrice);
        }
        else
        {
            Shop_Item_Price = shopItemProduct.originalPrice.ToString();
        }

        SetShopItemImg();

        // A slot with a lock, when the league check passes, shows the lock and blanks both the
        // method icon and the price. Otherwise the lock is hidden and the icon set. Slots without
        // a lock always take the else branch.
        if (lockObj != null && LobbyResult.user.league.IsHerbivoreLeague())
        {
            // The activeSelf checks call SetActive only when the state actually changes.
            if (lockObj.activeSelf == false)
            {
                lockObj.SetActive(true);
            }
            if (sprShopItemPurchaseMethodIcon != null)
            {
                sprShopItemPurchaseMethodIcon.spriteName = string.Empty;
            }
            Shop_Item_Price = string.Empty;
        }
        else
        {
            if (lockObj != null && lockObj.activeSelf == true)
            {
                lockObj.SetActive(false);
            }

            SetShopItemPurchaseMethodIcon();
        }
    }
    /// <summary>
    /// The setters below write straight to their labels, so assigning updates the UI at once; only
    /// this one reads back, returning the label's current text.
    /// </summary>
    public string Shop_Item_Name
    {
        get { return lbShopItemName.text; }
        set
        {
            lbShopItemName.text = value;
        }
    }

    public string Shop_Item_Desc
    {
        set
        {
            lbShopItemDesc.text = value;
        }
    }

    public string Shop_Item_PopUp_Desc
    {
        get { return shopItemPopUpDesc; }
        set
        {
            shopItemPopUpDesc = value;
        }
    }

    public string Shop_Item_Price
    {
        set
        {
            lbShopItemPrice.text = value;
        }
    }

    /// <summary>
    /// Read by the purchase paths to get id, price, purchase method, type and amount.
    /// </summary>
    public ProductConfigData Shop_Item_Product
    {
        get { return shopItemProduct; }
    }
    /// <summary>
    /// Sprite name pattern for shop images; PurchaseGold builds the same pattern by hand for its
    /// reward popup.
    /// </summary>
    private const string THIRD_PRODUCT_IMG_FORMAT = "Lobby_Shop_Item_{0}";
    /// <summary>
    /// Picks atlas and sprite by product id. A slot still on the "Common" atlas is moved to
    /// "LobbyUI_4th" first. Then "GBGM003" reuses "Lobby_Shop_Item_GBGM001", "IEGD001" and
    /// "SBGM003" keep their own id but go back to the Common atlas, and unlisted ids use their own
    /// id.
    /// </summary>
    public void SetShopItemImg()
    {
        string _productId = string.Empty;

        _productId = productId;

        if (sprShopItemImg.atlas.name.Equals("Common"))
        {
            sprShopItemImg.atlas = Resources.Load("Atlas/LobbyUI_4th", typeof(UIAtlas)) as UIAtlas;
        }

        // "RVIP001" takes a fixed sprite name and returns before the name pattern is applied.
        if (productId.Equals("RVIP001"))
        {
            sprShopItemImg.spriteName = "Common_Icon_ArsBe";
            shopItemImgName = sprShopItemImg.spriteName;
            return;
        }

        switch (productId)
        {
            case "GBGM003":
                _productId = "GBGM001";
                break;
            case "GBGM004":
                _productId = "GBGM002";
                break;
            case "EBGM003":
                _productId = "EBGM001";
                break;
            case "EBGM004":
                _productId = "EBGM002";
                break;
            case "NCGM001":
                _productId = "NCGM001";
                break;
            case "IEGD001":
            case "SBGM003":
                sprShopItemImg.atlas = Resources.Load("Atlas/Common", typeof(UIAtlas)) as UIAtlas;
                break;
            default:
                break;
        }

        shopItemImgName = string.Format(THIRD_PRODUCT_IMG_FORMAT, _productId);
        sprShopItemImg.spriteName = shopItemImgName;
    }

    /// <summary>
    /// The sprite name comes from the purchase method's GetSpriteName; without an icon child
    /// nothing happens.
    /// </summary>
    public void SetShopItemPurchaseMethodIcon()
    {
        if (sprShopItemPurchaseMethodIcon != null)
        {
            sprShopItemPurchaseMethodIcon.spriteName = shopItemProduct.purchaseMethod.GetSpriteName();
        }
    }

    /// <summary>
    /// Returns the name cached by SetShopItemImg, which Init already called from the constructor.
    /// </summary>
    public string GetShopItemImgName()
    {
        if (shopItemImgName.Length < 0)
        {
            SetShopItemImg();
        }
        return shopItemImgName;
    }
}

/// <summary>
/// Currency tab component holding ten slots, four gold then six gem, at fixed indices.
/// </summary>
public class Lobby_Tab_Shop_Currency : MonoBehaviour
{
    /// <summary>
    /// Slots 0–3 are gold and 4–9 are gem; the array sizes, SetProductStruct and the click switch
    /// all rely on this layout.
    /// </summary>
    const byte MAX_PURCHASE_OBJECT_COUNT = 10;
    const byte PURCHASE_OBJECT_INDEX_GOLD1 = 0;
    const byte PURCHASE_OBJECT_INDEX_GOLD2 = 1;
    const byte PURCHASE_OBJECT_INDEX_GOLD3 = 2;
    const byte PURCHASE_OBJECT_INDEX_GOLD4 = 3;
    const byte PURCHASE_OBJECT_INDEX_GEM1 = 4;
    const byte PURCHASE_OBJECT_INDEX_GEM2 = 5;
    const byte PURCHASE_OBJECT_INDEX_GEM3 = 6;
    const byte PURCHASE_OBJECT_INDEX_GEM4 = 7;
    const byte PURCHASE_OBJECT_INDEX_GEM5 = 8;
    const byte PURCHASE_OBJECT_INDEX_GEM6 = 9;

    /// <summary>
    /// Shared reference read and written through Instance; nothing in this class assigns it.
    /// </summary>
    static Lobby_Tab_Shop_Currency instance;

    /// <summary>
    /// Section to scroll to; only GEM scrolls away from the top, every other value scrolls to (0,
    /// 0).
    /// </summary>
    PurchaseMethod selected_Currency_Type = PurchaseMethod.GOLD;
    GameObject[] arrPurchaseItemObj;
    ShopItem[] arrPurchaseItem;

    public UIScrollView scrollViewPurchaseCurrency;

    public Lobby_Tab_Shop_Currency(){}
    public static Lobby_Tab_Shop_Currency Instance
    {
        get { return instance; }//getter
        set { instance = value; }//setter으로 private 객체의 값을 넣어줌
    }

    /// <summary>
    /// Slot paths are relative to this object; SetProductStruct reads arrPurchaseItemObj, so this
    /// must run first.
    /// </summary>
    public void InitConnectObject()
    {
        scrollViewPurchaseCurrency = base.gameObject.transform.FindChild("Scroll_Shop_Currency").GetComponent<UIScrollView>();

        arrPurchaseItemObj = new GameObject[MAX_PURCHASE_OBJECT_COUNT];

        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD1] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Buy_Currency_Gold_1").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD2] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Buy_Currency_Gold_2").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD3] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Buy_Currency_Gold_3").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD4] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Buy_Currency_Gold_4").gameObject;

        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM1] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Purchase_InApp_Currency_Gem_1").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM2] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Purchase_InApp_Currency_Gem_2").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM3] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Purchase_InApp_Currency_Gem_3").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM4] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Purchase_InApp_Currency_Gem_4").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM5] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Purchase_InApp_Currency_Gem_5").gameObject;
        arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM6] = base.gameObject.transform.FindChild("Scroll_Shop_Currency/Obj_Purchase_InApp_Currency_Gem_6").gameObject;
    }

    /// <summary>
    /// Rebuilds every slot from current product data and league state, then reapplies the scroll
    /// focus.
    /// </summary>
    public void RefeshTotalUIDataInThisPanel()
    {
        SetProductStruct();
        RefeshScrollView_Focus();
    }

    public void SetScrollFocus(PurchaseMethod purchaseMethod)
    {
        selected_Currency_Type = purchaseMethod;
        RefeshScrollView_Focus();
    }

    /// <summary>
    /// Ensures the scroll view has a SpringPanel and sets its target: (0, 362) for GEM, (0, 0)
    /// otherwise.
    /// </summary>
    void RefeshScrollView_Focus()
    {
        if (!scrollViewPurchaseCurrency.GetComponent<SpringPanel>())
        {
            scrollViewPurchaseCurrency.gameObject.AddComponent<SpringPanel>();
        }

        if (selected_Currency_Type == PurchaseMethod.GEM)
        {
            scrollViewPurchaseCurrency.GetComponent<SpringPanel>().target = new Vector2(0f, 362f);
        }
        else
        {
            scrollViewPurchaseCurrency.GetComponent<SpringPanel>().target = new Vector2(0f, 0f);
        }

        // Toggling enabled off then on leaves the spring enabled so it moves toward the new target
        // even if it was already running.
        scrollViewPurchaseCurrency.GetComponent<SpringPanel>().enabled = false;
        scrollViewPurchaseCurrency.GetComponent<SpringPanel>().enabled = true;
    }

    #region Purchase
    /// <summary>
    /// Replaces the whole array with new ShopItems, and each constructor renames and refills its
    /// slot object. Slot i takes the product id listed at that index.
    /// </summary>
    public void SetProductStruct()
    {
        if (arrPurchaseItem != null)
        {
            arrPurchaseItem = null;
        }
        arrPurchaseItem = new ShopItem[MAX_PURCHASE_OBJECT_COUNT];

        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD1] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD1].transform, GameDB.product.FindBasicProduct("GDGM001"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD2] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD2].transform, GameDB.product.FindBasicProduct("GDGM002"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD3] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD3].transform, GameDB.product.FindBasicProduct("GDGM003"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD4] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GOLD4].transform, GameDB.product.FindBasicProduct("GDGM004"));

        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM1] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM1].transform, GameDB.product.FindBasicProduct("GMIP001"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM2] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM2].transform, GameDB.product.FindBasicProduct("GMIP002"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM3] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM3].transform, GameDB.product.FindBasicProduct("GMIP003"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM4] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM4].transform, GameDB.product.FindBasicProduct("GMIP004"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM5] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM5].transform, GameDB.product.FindBasicProduct("GMIP005"));
        arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM6] = new ShopItem(arrPurchaseItemObj[PURCHASE_OBJECT_INDEX_GEM6].transform, GameDB.product.FindBasicProduct("GMIP006"));
    }

    /// <summary>
    /// Non-IAP products get an alert and stop here. Otherwise the popup shows the store price. On
    /// confirm, if Lobby_InAppPurchase reports no purchase, an alert appears and closing it calls
    /// InitPurchaseItem.
    /// </summary>
    public void PurchaseGem(ShopItem item)
    {
        if (item.Shop_Item_Product.purchaseMethod != PurchaseMethod.IAP)
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("상품정보가 올바르지 않습니다."), string.Empty, null);
            return;
        }

        string priceText = Lobby_InAppPurchase.inst.GetLocalizedPrice(item.Shop_Item_Product.productId, (int)item.Shop_Item_Product.originalPrice);
        ShowPurchasePopUp(item, priceText, () =>
        {
            if (Lobby_InAppPurchase.Instance.PurchaseItem(item.Shop_Item_Product.productId) == false)
            {
                PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("상품정보를 찾을 수 없습니다."), () =>
                    {
                        Lobby_InAppPurchase.inst.InitPurchaseItem();
                    });
            }
        });
    }

    /// <summary>
    /// Confirms with the raw price, then buys through Lobby_Product_Manager. Its callback refreshes
    /// the main currency display and shows a reward popup with the localized name and amount
    /// formatted by the product type's count pattern, e.g. "{0}" with 500.
    /// </summary>
    void PurchaseGold(ShopItem item)
    {
        ShowPurchasePopUp(item, item.Shop_Item_Product.originalPrice.ToString(), () =>
        {
            Lobby_Product_Manager.inst.PurchaseItem(item.Shop_Item_Product, (result) =>
                {
                    Lobby_UIData_Refresher.Instance.RefreshUIDataInMainCurrency();
                    PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("상품 구매 성공"), Korean.ReplaceJosa(LocalizationDB.StringFormat("상품을받았습니다", string.Format("{0} {1}", LocalizationDB.Dynamic("Lobby_LUI/Shop_Item_Name/" + item.Shop_Item_Product.productId), string.Format(item.Shop_Item_Product.productType.GetCountType(), item.Shop_Item_Product.originalAmount))))
                        , PopupImageFormat.SPRITE, string.Format("Lobby_Shop_Item_{0}", item.Shop_Item_Product.productId), "LobbyUI_4th", true);
                });
        });
    }

    /// <summary>
    /// Shared confirmation popup showing name, popup text, price, purchase method and image name;
    /// when onClickEvent is null, the confirm callback does nothing.
    /// </summary>
    void ShowPurchasePopUp(ShopItem item, string price, System.Action onClickEvent)
    {
        PopUpControl.inst.PurcharseSpritePopup(LocalizationDB.Dynamic("구매"), item.Shop_Item_Name
            , item.Shop_Item_PopUp_Desc, price, item.Shop_Item_Product.purchaseMethod, item.GetShopItemImgName(), () =>
        {
            if (onClickEvent != null)
            {
                onClickEvent();
            }
        });
    }
    #endregion

    /// <summary>
    /// Plays the button sound, then switches on the string StringUtil.GetLastIndexString takes from
    /// the clicked object's name. "Close" closes the top panel, GDGM ids go to PurchaseGold and
    /// GMIP ids to PurchaseGem, and any other value does nothing. Product cases index
    /// arrPurchaseItem, so SetProductStruct must have run.
    /// </summary>
    void OnClickPurchaseCurrency(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

        switch (StringUtil.GetLastIndexString(_gameObj.name))
        {
            case "Close":
                LayerControl.Instance.CloseLastPanel();
                break;
            case "GDGM001":
                PurchaseGold(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD1]);
                break;

            case "GDGM002":
                    PurchaseGold(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD2]);
                break;

            case "GDGM003":
                    PurchaseGold(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD3]);
                break;

            case "GDGM004":
                    PurchaseGold(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GOLD4]);
                break;

            case "GMIP001":
                PurchaseGem(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM1]);
                break;

            case "GMIP002":
                PurchaseGem(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM2]);
                break;

            case "GMIP003":
                PurchaseGem(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM3]);
                break;

            case "GMIP004":
                PurchaseGem(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM4]);
                break;

            case "GMIP005":
                PurchaseGem(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM5]);
                break;

            case "GMIP006":
                PurchaseGem(arrPurchaseItem[PURCHASE_OBJECT_INDEX_GEM6]);
                break;
        }
    }
}
