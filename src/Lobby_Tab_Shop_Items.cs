/*
 * Drives the lobby shop's booster tab. It binds ten slot objects under the booster scroll view,
 * wraps each in a product record, and routes button clicks by the end of the clicked object's name
 * to a purchase path. Gold and experience boosters are refused while any count or timer of the
 * same kind remains; otherwise they are confirmed in a popup and bought through the product
 * manager, whose callback adds the amount to the user's counters. The revive slot uses the in-app
 * purchase service instead. The nickname slot runs input checks, a server existence check and a
 * purchase request. InitConnectObject must run before SetProductStruct, and both before any click
 * handler, since each reads arrays filled earlier.
 */
using Neptune.Http;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lobby_Tab_Shop_Items : MonoBehaviour
{
    /// <summary>
    /// Length of both slot arrays. The ten index constants below run from 0 to 9 and each names one
    /// slot, so adding a slot means raising this count too.
    /// </summary>
    const byte MAX_SHOP_BOOSTER_COUNT = 10;

    /// <summary>
    /// Indices 0 to 3 are gold slots. OnClickSetItemProductAndShowSelectBuyPopUp relies on the
    /// experience range 4 to 7 sitting between these and the revive index 8.
    /// </summary>
    const byte SHOP_BOOSTER_GOLD_OBJECT_INDEX_1 = 0;
    const byte SHOP_BOOSTER_GOLD_OBJECT_INDEX_2 = 1;
    const byte SHOP_BOOSTER_GOLD_OBJECT_INDEX_3 = 2;
    const byte SHOP_BOOSTER_GOLD_OBJECT_INDEX_4 = 3;

    const byte SHOP_BOOSTER_EXP_OBJECT_INDEX_1 = 4;
    const byte SHOP_BOOSTER_EXP_OBJECT_INDEX_2 = 5;
    const byte SHOP_BOOSTER_EXP_OBJECT_INDEX_3 = 6;
    const byte SHOP_BOOSTER_EXP_OBJECT_INDEX_4 = 7;

    const byte SHOP_BOOSTER_REVIVE_OBJECT_INDEX_1 = 8;

    const byte SHOP_OBJECT_INDEX_LIGHT_NICKNAME_CHANGE = 9;

    /// <summary>
    /// Static handle exposed through Instance. Nothing in this class assigns it, so it stays null
    /// until it is set from outside.
    /// </summary>
    private static Lobby_Tab_Shop_Items instance;
    public static Lobby_Tab_Shop_Items Instance { get { return instance; } set { instance = value; } }

    // ShopBooster
    private GameObject[] arrShopBoosterItemObj;
    /// <summary>
    /// Product wrappers that share indices with arrShopBoosterItemObj. SetProductStruct rebuilds
    /// them on each call, and the purchase paths read them.
    /// </summary>
    private ShopItem[] arrShopBoosterItem;

    private UILabel lbBoosterItem_Gold_Title;
    private UILabel lbBoosterItem_Exp_Title;
    private UILabel lbBoosterItem_Revive_Title;

    private UIScrollView scrollView;

    /// <summary>
    /// Caches the slot objects, the scroll view and the section title labels by hierarchy path,
    /// then sets the title texts. A path that no longer matches makes FindChild return null, so the
    /// following .gameObject or GetComponent call throws here.
    /// </summary>
    public void InitConnectObject()
    {
        arrShopBoosterItemObj = new GameObject[MAX_SHOP_BOOSTER_COUNT];
        arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_1] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Gold_1").gameObject;
        arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_2] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Gold_2").gameObject;
        arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_3] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Gold_3").gameObject;
        arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_4] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Gold_4").gameObject;

        arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_1] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Diary_1").gameObject;
        arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_2] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Diary_2").gameObject;
        arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_3] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Diary_3").gameObject;
        arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_4] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Diary_4").gameObject;

        arrShopBoosterItemObj[SHOP_BOOSTER_REVIVE_OBJECT_INDEX_1] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Booster_Revival").gameObject;
        // Slot 9 is the nickname change entry.
        arrShopBoosterItemObj[SHOP_OBJECT_INDEX_LIGHT_NICKNAME_CHANGE] = base.gameObject.transform.FindChild("Scroll_Shop_Booster/Obj_Shop_Item_Etc_2").gameObject;

        scrollView = base.gameObject.transform.FindChild("Scroll_Shop_Booster").GetComponent<UIScrollView>();

        lbBoosterItem_Gold_Title = this.transform.FindChild("Scroll_Shop_Booster/Bg_Shop_Booster_Gold_Title/Label_Shop_Booster_Gold_Title").GetComponent<UILabel>();
        lbBoosterItem_Exp_Title = this.transform.FindChild("Scroll_Shop_Booster/Bg_Shop_Booster_Diary_Title/Label_Shop_Booster_Diary_Title").GetComponent<UILabel>();
        lbBoosterItem_Revive_Title = this.transform.FindChild("Scroll_Shop_Booster/Bg_Shop_Booster_Researcher_Title/Label_Shop_Booster_Researcher_Title").GetComponent<UILabel>();

        lbBoosterItem_Gold_Title.text = LocalizationDB.Dynamic("Lobby_LUI/Shop/Booster_Gold");
        lbBoosterItem_Exp_Title.text = LocalizationDB.Dynamic("Lobby_LUI/Shop/Booster_Exp");
        lbBoosterItem_Revive_Title.text = LocalizationDB.Dynamic("아이템");
    }
    /// <summary>
    /// Refresh entry point; it only rebuilds the product wrappers.
    /// </summary>
    public void RefeshTotalUIDataInThisPanel()
    {
        SetProductStruct();
    }

    /// <summary>
    /// Rebuilds every ShopItem from the current GameDB product data so the slots follow any product
    /// changes. It needs InitConnectObject first because it reads the cached slot transforms.
    /// </summary>
    public void SetProductStruct()
    {
        if (arrShopBoosterItem != null)
        {
            arrShopBoosterItem = null;
        }
        arrShopBoosterItem = new ShopItem[MAX_SHOP_BOOSTER_COUNT];

        arrShopBoosterItem[SHOP_BOOSTER_GOLD_OBJECT_INDEX_1] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_1].transform, GameDB.product.FindBooster(Config.PRODUCT_GOLD_1_GOLD_BOOSTER_ITEM_ID_1));
        arrShopBoosterItem[SHOP_BOOSTER_GOLD_OBJECT_INDEX_2] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_2].transform, GameDB.product.FindBooster(Config.PRODUCT_GOLD_2_GOLD_BOOSTER_ITEM_ID_2));
        arrShopBoosterItem[SHOP_BOOSTER_GOLD_OBJECT_INDEX_3] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_3].transform, GameDB.product.FindBooster(Config.PRODUCT_GOLD_3_GOLD_BOOSTER_ITEM_ID_3));
        arrShopBoosterItem[SHOP_BOOSTER_GOLD_OBJECT_INDEX_4] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_GOLD_OBJECT_INDEX_4].transform, GameDB.product.FindBooster(Config.PRODUCT_GOLD_4_GOLD_BOOSTER_ITEM_ID_4));

        arrShopBoosterItem[SHOP_BOOSTER_EXP_OBJECT_INDEX_1] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_1].transform, GameDB.product.FindBooster(Config.PRODUCT_EXPRIENCE_1_BOOSTER_ITEM_ID_1));
        arrShopBoosterItem[SHOP_BOOSTER_EXP_OBJECT_INDEX_2] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_2].transform, GameDB.product.FindBooster(Config.PRODUCT_EXPRIENCE_2_BOOSTER_ITEM_ID_2));
        arrShopBoosterItem[SHOP_BOOSTER_EXP_OBJECT_INDEX_3] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_3].transform, GameDB.product.FindBooster(Config.PRODUCT_EXPRIENCE_3_BOOSTER_ITEM_ID_3));
        arrShopBoosterItem[SHOP_BOOSTER_EXP_OBJECT_INDEX_4] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_EXP_OBJECT_INDEX_4].transform, GameDB.product.FindBooster(Config.PRODUCT_EXPRIENCE_4_BOOSTER_ITEM_ID_4));

        // The last two slots are looked up by product type, unlike the eight boosters above, which
        // are looked up by id.
        arrShopBoosterItem[SHOP_BOOSTER_REVIVE_OBJECT_INDEX_1] = new ShopItem(arrShopBoosterItemObj[SHOP_BOOSTER_REVIVE_OBJECT_INDEX_1].transform, GameDB.product.FindBasicProduct(BlackSurvival.Model.ProductType.REVIVE));
        arrShopBoosterItem[SHOP_OBJECT_INDEX_LIGHT_NICKNAME_CHANGE] = new ShopItem(arrShopBoosterItemObj[SHOP_OBJECT_INDEX_LIGHT_NICKNAME_CHANGE].transform, GameDB.product.FindBasicProduct(BlackSurvival.Model.ProductType.NICKNAME));

        // Scrolls back to the start once the contents are rebuilt.
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Gates the purchase, then asks for confirmation. An index in 4..7 is refused when the user's
    /// league value exceeds 25. For example, index 5 with league 26 shows an alert and returns,
    /// while index 2 with any league goes on to the popup.
    /// </summary>
    private void OnClickSetItemProductAndShowSelectBuyPopUp(byte _ItemIndex)
    {
        if (_ItemIndex >= SHOP_BOOSTER_EXP_OBJECT_INDEX_1 && _ItemIndex < SHOP_BOOSTER_REVIVE_OBJECT_INDEX_1 && (int)LobbyResult.user.league > 25)
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("구매 불가"), LocalizationDB.Dynamic("육식리그는 경험치 부스터 아이템\\n 구매가 불가능합니다."), null);
            return;
        }

        ShopItem item = arrShopBoosterItem[_ItemIndex];
        // The popup shows originalPrice as text. BuyItem only runs when the popup's confirm action
        // fires.
        ShowPurchasePopUp(item, item.Shop_Item_Product.originalPrice.ToString(), () => { BuyItem(item.Shop_Item_Product); });
    }

    /// <summary>
    /// Hands the purchase to the product manager. The callback applies the bought amount to
    /// LobbyResult.user locally, then refreshes the currency display.
    /// </summary>
    private void BuyItem(ProductConfigData product)
    {
        Lobby_Product_Manager.inst.PurchaseItem(product, (result) =>
        {
            // Ids 1 and 2 of each kind add originalAmount as a use count. Ids 3 and 4 treat it as
            // hours: an amount of 2 adds 7200 seconds, and the expiration times are then
            // recomputed. Revive and nickname ids match no case, so nothing changes here for them.
            switch (product.productId)
            {
                case Config.PRODUCT_GOLD_1_GOLD_BOOSTER_ITEM_ID_1: LobbyResult.user.goldBoosterRemainCount += product.originalAmount; break;
                case Config.PRODUCT_GOLD_2_GOLD_BOOSTER_ITEM_ID_2: LobbyResult.user.goldBoosterRemainCount += product.originalAmount; break;
                case Config.PRODUCT_GOLD_3_GOLD_BOOSTER_ITEM_ID_3: LobbyResult.user.goldBoostTimerRemainSeconds += product.originalAmount * 3600; LobbyResult.SetBoosterItemExpirationTime(); break;
                case Config.PRODUCT_GOLD_4_GOLD_BOOSTER_ITEM_ID_4: LobbyResult.user.goldBoostTimerRemainSeconds += product.originalAmount * 3600; LobbyResult.SetBoosterItemExpirationTime(); break;

                case Config.PRODUCT_EXPRIENCE_1_BOOSTER_ITEM_ID_1: LobbyResult.user.leagueRankBoosterRemainCount += product.originalAmount; break;
                case Config.PRODUCT_EXPRIENCE_2_BOOSTER_ITEM_ID_2: LobbyResult.user.leagueRankBoosterRemainCount += product.originalAmount; break;
                case Config.PRODUCT_EXPRIENCE_3_BOOSTER_ITEM_ID_3: LobbyResult.user.leagueRankBoostTimerRemainSeconds += product.originalAmount * 3600; LobbyResult.SetBoosterItemExpirationTime(); break;
                case Config.PRODUCT_EXPRIENCE_4_BOOSTER_ITEM_ID_4: LobbyResult.user.leagueRankBoostTimerRemainSeconds += product.originalAmount * 3600; LobbyResult.SetBoosterItemExpirationTime(); break;
            }

            Lobby_UIData_Refresher.Instance.RefreshUIDataInMainCurrency();
            // The reward popup's item name key and sprite name are both built from productId; for
            // example, id X uses the sprite Lobby_Shop_Item_X.
            PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), Korean.ReplaceJosa(LocalizationDB.StringFormat("상품을받았습니다", LocalizationDB.Dynamic("Lobby_LUI/Shop_Item_Name/" + product.productId))), PopupImageFormat.SPRITE, string.Format("Lobby_Shop_Item_{0}", product.productId), "LobbyUI_4th", true);
        });
    }

    /// <summary>
    /// In-app purchase path for the revive slot. Its league gate is the opposite of the experience
    /// booster gate: it refuses league values of 25 or less.
    /// </summary>
    private void PurchaseRevive(ShopItem item)
    {
        if ((int)LobbyResult.user.league <= 25)
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("구매 불가"), LocalizationDB.Dynamic("초식리그는 보조 연구원 아이템\\n 구매가 불가능합니다."), null);
            return;
        }

        // Only IAP products continue, because the price shown below comes from the in-app purchase
        // service and the purchase is sent there.
        if (item.Shop_Item_Product.purchaseMethod != BlackSurvival.Model.PurchaseMethod.IAP)
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("상품정보가 올바르지 않습니다."), string.Empty, null);
            return;
        }

        // The localized price string is requested with the productId and with originalPrice cast
        // to int.
        string localizePrice = Lobby_InAppPurchase.Instance.GetLocalizedPrice(item.Shop_Item_Product.productId, (int)item.Shop_Item_Product.originalPrice);

        ShowPurchasePopUp(item, localizePrice, () =>
        {
            // When PurchaseItem returns false, an alert is shown whose close callback
            // re-initializes the in-app purchase items.
            if (!Lobby_InAppPurchase.Instance.PurchaseItem(item.Shop_Item_Product.productId))
            {
                PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("상품정보를 찾을 수 없습니다."), () => { Lobby_InAppPurchase.inst.InitPurchaseItem(); });
            }
        });
    }

    /// <summary>
    /// Shared confirmation popup. The wrapping lambda lets onClickEvent be null, in which case
    /// confirming does nothing more.
    /// </summary>
    private void ShowPurchasePopUp(ShopItem item, string price, Action onClickEvent)
    {
        PopUpControl.inst.PurcharseSpritePopup(LocalizationDB.Dynamic("아이템"), item.Shop_Item_Name, item.Shop_Item_PopUp_Desc, price, item.Shop_Item_Product.purchaseMethod, item.GetShopItemImgName(), () =>
        {
            if (onClickEvent != null)
                onClickEvent();
        });
    }

    /// <summary>
    /// Dispatches on the text that StringUtil.GetLastIndexString takes from the clicked object's
    /// name, so button names must end with the matching product id or with Close. A name matching
    /// no case only plays the click sound.
    /// </summary>
    public void OnClickShopBooster(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        switch (StringUtil.GetLastIndexString(_gameObj.name))
        {
            case "Close":
                LayerControl.Instance.CloseLastPanel();
                break;

            case Config.PRODUCT_GOLD_1_GOLD_BOOSTER_ITEM_ID_1:
                BuyGoldBosster(SHOP_BOOSTER_GOLD_OBJECT_INDEX_1);
                break;

            case Config.PRODUCT_GOLD_2_GOLD_BOOSTER_ITEM_ID_2:
                BuyGoldBosster(SHOP_BOOSTER_GOLD_OBJECT_INDEX_2);
                break;

            case Config.PRODUCT_GOLD_3_GOLD_BOOSTER_ITEM_ID_3:
                BuyGoldBosster(SHOP_BOOSTER_GOLD_OBJECT_INDEX_3);
                break;

            case Config.PRODUCT_GOLD_4_GOLD_BOOSTER_ITEM_ID_4:
                BuyGoldBosster(SHOP_BOOSTER_GOLD_OBJECT_INDEX_4);
                break;

            case Config.PRODUCT_EXPRIENCE_1_BOOSTER_ITEM_ID_1:
                BuyExpBooster(SHOP_BOOSTER_EXP_OBJECT_INDEX_1);
                break;

            case Config.PRODUCT_EXPRIENCE_2_BOOSTER_ITEM_ID_2:
                BuyExpBooster(SHOP_BOOSTER_EXP_OBJECT_INDEX_2);
                break;

            case Config.PRODUCT_EXPRIENCE_3_BOOSTER_ITEM_ID_3:
                BuyExpBooster(SHOP_BOOSTER_EXP_OBJECT_INDEX_3);
                break;

            case Config.PRODUCT_EXPRIENCE_4_BOOSTER_ITEM_ID_4:
                BuyExpBooster(SHOP_BOOSTER_EXP_OBJECT_INDEX_4);
                break;

            case Config.PRODUCT_REVIVE:
                // While the free revive expiration lies in the future, the remaining time is shown
                // instead of a purchase.
                if (LobbyResult.freeReviveExpirationTime > DateTime.Now)
                {
                    PopUpControl.inst.AlertNoCallback(LocalizationDB.StringFormat("보조연구원남음", Lobby_Data_Checker.Instance.GetBoosterItemRemainTime(LobbyResult.freeReviveExpirationTime)));
                }
                else
                {
                    PurchaseRevive(arrShopBoosterItem[SHOP_BOOSTER_REVIVE_OBJECT_INDEX_1]);
                }
                break;
            case Config.PRODUCT_NICKNAME:
                OnClickShowNickNamePopUp();
                break;
        }
    }

    /// <summary>
    /// The parameter is a slot index, not a product id. Purchase is blocked while any gold count or
    /// timer remains, and the count message wins when both are set: a count of 3 with 600 seconds
    /// left shows the count.
    /// </summary>
    private void BuyGoldBosster(byte productID)
    {
        if (LobbyResult.user.goldBoosterRemainCount > 0 || LobbyResult.user.goldBoostTimerRemainSeconds > 0)
        {
            string remainTimePopUpStr = string.Empty;
            if (LobbyResult.user.goldBoosterRemainCount > 0)
            {
                remainTimePopUpStr = LocalizationDB.StringFormat("특별수당횟수남음", LobbyResult.user.goldBoosterRemainCount);
            }
            else
            {
                remainTimePopUpStr = LocalizationDB.StringFormat("특별수당남음", Lobby_Data_Checker.Instance.GetBoosterItemRemainTime(LobbyResult.goldBoosterExpirationTime));
            }
            PopUpControl.inst.AlertNoCallback(remainTimePopUpStr);
        }
        else
        {
            OnClickSetItemProductAndShowSelectBuyPopUp(productID);
        }
    }

    /// <summary>
    /// Same rule as BuyGoldBosster, applied to the league rank counters. It runs before the league
    /// gate in OnClickSetItemProductAndShowSelectBuyPopUp is reached.
    /// </summary>
    private void BuyExpBooster(byte productID)
    {
        if (LobbyResult.user.leagueRankBoosterRemainCount > 0 || LobbyResult.user.leagueRankBoostTimerRemainSeconds > 0)
        {
            string remainTimePopUpStr = string.Empty;
            if (LobbyResult.user.leagueRankBoosterRemainCount > 0)
            {
                remainTimePopUpStr = LocalizationDB.StringFormat("정보수첩횟수남음", LobbyResult.user.leagueRankBoosterRemainCount);
            }
            else
            {
                remainTimePopUpStr = LocalizationDB.StringFormat("정보수첩남음", Lobby_Data_Checker.Instance.GetBoosterItemRemainTime(LobbyResult.leagueRankBoosterExpirationTime));
            }
            PopUpControl.inst.AlertNoCallback(remainTimePopUpStr);
        }
        else
        {
            OnClickSetItemProductAndShowSelectBuyPopUp(productID);
        }
    }

    /// <summary>
    /// Confirm handler of the nickname input popup. The checks run in order and the first failure
    /// stops the method; from the line-feed check onward, each failing alert reopens the input
    /// popup through its callback.
    /// </summary>
    public void OnClickNickNameChange()
    {
        ProductConfigData product = GameDB.product.Find(Config.PRODUCT_NICKNAME);
        if (product == null)
        {
            ArchLogger.Error("[Lobby_Tab_Shop_Items] nickName product is null");
            return;
        }
        // Gem balance is checked against the product's originalPrice before any input validation;
        // a shortage alerts without reopening the input.
        if (!Lobby_Data_Checker.inst.IsHaveEnoughGem(product.originalPrice, true))
        {
            PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("보석부족"));
            return;
        }

        string nickName = PopUpControl.inst.GetInputValue();

        if (StringUtil.IsIncludedLineFeed(nickName))
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("불가능한 닉네임"), LocalizationDB.Dynamic("개행문자 입력은 불가능합니다."), OnClickShowNickNamePopUp);
            return;
        }
        if (!StringUtil.IsVaildStr(nickName))
        {
            // Only this case and the swear-word case clear the field before reopening; the other
            // cases keep the typed text.
            PopUpControl.inst.ClearInput();
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("불가능한 닉네임"), LocalizationDB.Dynamic("특수문자나 공백은 불가능합니다."), OnClickShowNickNamePopUp);
            return;
        }
        if (SingletonMonoBehaviour<SwearWordManager>.Instance.IsSwearWordNickName(nickName))
        {
            PopUpControl.inst.ClearInput();
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("경고"), LocalizationDB.Dynamic("닉네임에 금지 단어가 포함되어 있습니다."), OnClickShowNickNamePopUp);
            return;
        }
        // Length counts UTF-16 code units, so a single character fails this check.
        if (nickName.Length < 2)
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("글자수 미만"), LocalizationDB.Dynamic("최소 2글자 이상\\n 닉네임을 설정해주세요."), OnClickShowNickNamePopUp);
            return;
        }
        // The upper bound uses an ANSI size of 16 rather than the character count.
        if (StringUtil.IsOverSizeANSI(nickName, 16))
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("글자수 초과"), LocalizationDB.Dynamic("닉네임은 최대 8글자 입니다."), OnClickShowNickNamePopUp);
            return;
        }
        if (StringUtil.IsIncludedSpaceChar(nickName))
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("불가능한 닉네임"), LocalizationDB.Dynamic("닉네임에 공백은 불가능합니다."), OnClickShowNickNamePopUp);
            return;
        }
        // Exact, case-sensitive comparison with the current nickname.
        if (nickName.Equals(LobbyResult.user.nickname))
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("존재하는 닉네임"), LocalizationDB.Dynamic("사용하고 있는 닉네임입니다."), () => OnClickShowNickNamePopUp());
            return;
        }

        // The server check reads the input from the popup again, so the field must still hold the
        // text that was just validated.
        StartCoroutine(CheckExistNickName());
    }

    /// <summary>
    /// A null result from ApiRequestHandler.Process, whatever its cause, is reported with the same
    /// alert as a taken nickname. Otherwise a two-button confirmation leads to BuyNickName.
    /// </summary>
    IEnumerator CheckExistNickName()
    {
        Lobby_Request_Manager.inst.LoadingOn();
        // The using block disposes the request after the coroutine finishes or leaves through
        // yield break.
        using (HttpRequest req = UserApi.checkExistNickName(PopUpControl.inst.GetInputValue()))
        {
            yield return StartCoroutine(req);

            UserApi.ExistNickNameResult result = ApiRequestHandler.Process<UserApi.ExistNickNameResult>(req);
            Lobby_Request_Manager.inst.LoadingOff();

            if (result == null)
            {
                PopUpControl.inst.Alert(LocalizationDB.Dynamic("존재하는 닉네임"), LocalizationDB.Dynamic("사용하고 있는 닉네임입니다."), () => OnClickShowNickNamePopUp());
                yield break;
            }

            // Looked up by type again here. Only its productId is used, and it is passed through
            // to the sprite name after the purchase.
            ProductConfigData product = GameDB.product.FindBasicProduct(BlackSurvival.Model.ProductType.NICKNAME);

            PopUpControl.inst.TwoButtonAlert(LocalizationDB.Dynamic("닉네임 변경 확인"), Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(은)는 사용 가능한 닉네임입니다. 변경할까요?", PopUpControl.inst.GetInputValue())), () =>
            {
                BuyNickName(product.productId);
            }, null);
        }
    }

    public void BuyNickName(string _productId)
    {
        StartCoroutine(RequestBuyNickName(_productId));
    }
    /// <summary>
    /// Reads the nickname from the popup at request time and stores it in LobbyResult only after a
    /// non-null result, then refreshes both the currency and user displays.
    /// </summary>
    IEnumerator RequestBuyNickName(string _productId)
    {
        Lobby_Request_Manager.inst.LoadingOn();
        string nickName = PopUpControl.inst.GetInputValue();
        using (HttpRequest req = UserApi.modifyShopNickName(nickName))
        {
            yield return StartCoroutine(req);

            UserApi.ModifyResult result = ApiRequestHandler.Process<UserApi.ModifyResult>(req);
            Lobby_Request_Manager.inst.LoadingOff();

            if (result != null)
            {
                LobbyResult.user.nickname = nickName;

                Lobby_UIData_Refresher.Instance.RefreshUIDataInMainCurrency();
                Lobby_UIData_Refresher.Instance.RefreshUIDataInMainUser();

                PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("닉네임 변경 성공"), PopupImageFormat.SPRITE, string.Format("Lobby_Shop_Item_{0}", _productId), string.Empty, true);
            }
            else
            {
                string errorResult = string.Empty;
                // Only result code 9068 gets an alert and a reopened input popup; any other
                // failure shows nothing from this method.
                if (LobbyResult.resultCode == 9068)
                {
                    errorResult = LocalizationDB.Dynamic("닉네임이 이미 존재합니다.");
                    PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), errorResult, OnClickShowNickNamePopUp);
                }
            }
        }
    }

    /// <summary>
    /// Opens the input popup whose confirmation runs OnClickNickNameChange. The validation alerts
    /// call this method again, which forms the retry loop.
    /// </summary>
    public void OnClickShowNickNamePopUp()
    {
        PopUpControl.inst.InputPopup(false, LocalizationDB.Dynamic("닉네임 변경"), "확인", false, OnClickNickNameChange, null);
    }
}
