/*
 * Runs the shop panel, whose current tab in eTab_Shop_Type decides which one of five sub-panel
 * singletons is active. Tab buttons pass their name suffix to LoadTabByName, which stores the tab
 * and calls UpdateStatus. UpdateStatus shows that sub-panel, sets the title, selects the button
 * and refreshes the panel's data. Enabling the panel requests all products and then redraws the
 * current tab. InitConnectObject must run first, because UpdateStatus writes to the title label it
 * finds. In debug builds, an admin button can have the server edit the user's currency, or buy
 * every unowned skin for owned characters one purchase at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using BlackSurvival.Model;
using Neptune.Http;

public class Lobby_Tab_Shop : Lobby_Panel_Parent
{

    #region Component

    /// <summary>
    /// Backing field for Instance; because it is private, within this class only the Instance
    /// setter writes it.
    /// </summary>
    private static Lobby_Tab_Shop instance;

    /// <summary>
    /// The current tab. NONE has no case in UpdateStatus, so while it holds NONE a redraw changes
    /// nothing.
    /// </summary>
    private PanelShopTabType eTab_Shop_Type;
    private PanelShopTabType eLast_Shop_Type;
    #endregion

    #region Tool Pannel UI
    /// <summary>
    /// Found in InitConnectObject and written by every UpdateStatus case, so it must be set before
    /// any tab is shown.
    /// </summary>
    private UILabel lbShopTitle;
    #endregion


    #region 초기화 선언
    public static Lobby_Tab_Shop Instance
    {
        get
        {
            return instance;
        }
        set
        {
            instance = value;
        }
    }


    public void InitConnectObject()
    {
        // Starting at NONE means the first tab press always passes the same-tab check in
        // LoadTabByName.
        eTab_Shop_Type = PanelShopTabType.NONE;
        lbShopTitle = transform.FindChild("Label_Shop_Title").GetComponent<UILabel>();
    }

    void OnEnable()
    {


        // Runs on every enable. The callback does not look at the result and redraws whichever tab
        // is current, which does nothing while the tab is NONE.
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetAllProduct(result =>
        {
            UpdateStatus();
        });
    }

    #endregion



    #region 탭관리 Function

    /// <summary>
    /// LoadTabByName compares against this value before setting it, so pressing the tab that is
    /// already open does nothing.
    /// </summary>
    public PanelShopTabType Tab_Shop_Panel_Type
    {
        get
        {
            return eTab_Shop_Type;
        }
        set
        {
            eTab_Shop_Type = value;
        }
    }
    /// <summary>
    /// 상태변화
    /// </summary>
    private void UpdateStatus()
    {
        // Each case activates exactly one sub-panel and hides the other four, then sets the title,
        // marks the tab button and refreshes that sub-panel. Example: SKIN shows
        // Lobby_Tab_Shop_Skin, hides the rest and calls its RefeshTotalUIDataInThisPanel.
        switch (eTab_Shop_Type)
        {
            case PanelShopTabType.HOME:
                {
                    Lobby_Tab_Shop_Home.Instance.gameObject.SetActive(true);
                    Lobby_Tab_Shop_Skin.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Items.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Potential.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Currency.Instance.gameObject.SetActive(false);
                    lbShopTitle.text = LocalizationDB.Dynamic("어서와, 패키지 상품은 처음이지?");

                    // The tab button is selected by the enum name, here HOME, which is the same
                    // text LoadTabByName matches on.
                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelShopTabType.HOME.ToString());
                    Lobby_Tab_Shop_Home.Instance.UpdatePanel();
                }
                break;

            case PanelShopTabType.SKIN:
                {
                    Lobby_Tab_Shop_Home.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Skin.Instance.gameObject.SetActive(true);
                    Lobby_Tab_Shop_Items.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Potential.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Currency.Instance.gameObject.SetActive(false);
                    lbShopTitle.text = LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Shop_Jewel, "Jewel_Head");

                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelShopTabType.SKIN.ToString());
                    Lobby_Tab_Shop_Skin.Instance.RefeshTotalUIDataInThisPanel();
                }
                break;

            case PanelShopTabType.ITEM:
                {
                    Lobby_Tab_Shop_Home.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Skin.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Items.Instance.gameObject.SetActive(true);
                    Lobby_Tab_Shop_Potential.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Currency.Instance.gameObject.SetActive(false);
                    lbShopTitle.text = LocalizationDB.Dynamic("아이템 상점");

                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelShopTabType.ITEM.ToString());
                    // ITEM, POTENTIAL and CURRENCY have their data refreshed through
                    // Lobby_UIData_Refresher rather than by a call on the sub-panel itself.
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabShopItem();
                }
                break;

            case PanelShopTabType.POTENTIAL:
                {
                    Lobby_Tab_Shop_Home.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Skin.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Items.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Potential.Instance.gameObject.SetActive(true);
                    Lobby_Tab_Shop_Currency.Instance.gameObject.SetActive(false);
                    lbShopTitle.text = LocalizationDB.Dynamic("크큭... 내 오른팔에 흑염룡이...");

                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelShopTabType.POTENTIAL.ToString());
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabShopPotential();
                }
                break;

            case PanelShopTabType.CURRENCY:
                {
                    Lobby_Tab_Shop_Home.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Skin.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Items.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Potential.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Shop_Currency.Instance.gameObject.SetActive(true);
                    lbShopTitle.text = LocalizationDB.Dynamic("영롱하군요");

                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelShopTabType.CURRENCY.ToString());
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabShopCurrency();
                }
                break;
        }
    }

    #endregion

    #region 디버그용 관리자 기능

    public void OnClickAdmin()
    {
        // Outside debug builds the admin button does nothing. Each admin helper repeats the check,
        // so it also stops when reached some other way.
        if (!Debug.isDebugBuild)
        {
            return;
        }

        // Only the CURRENCY and SKIN tabs have an admin action; on any other tab the press does
        // nothing.
        switch (eTab_Shop_Type)
        {
            case PanelShopTabType.CURRENCY:
                AdminCurrency();
                break;
            case PanelShopTabType.SKIN:
                AdminSkins();
                break;
        }


    }

    #region 판매중인 화폐 전체 획득 기능
    private void AdminCurrency()
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }

        // Sends a GET to the user's edit path with 0 as the last segment, and reads the reply as
        // an OnClickAdminResult.
        var request = HttpRequestFactory.Get(ApiConstants.Url($"/users/{LobbyResult.user.userNum}/edit/0"), null);
        RequestDelegate.request<OnClickAdminResult>(request, (err, res) => {
            // On error, only the message is logged and the stored user is left unchanged.
            if (err != null)
            {
                ArchLogger.Error(err.message);
                return;
            }

            // The server's user replaces LobbyResult.user whole, and then the main currency
            // display redraws from it.
            LobbyResult.user = res.user;

            Lobby_Main_Currency.Instance.RefreshTotalUIDataInThisPanel();
        });
    }
    #endregion

    #region 판매중인 전체 스킨 획득 기능

    private void AdminSkins()
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }

        // Owned characters are those marked PURCHASED or FREE; any other purchase type is skipped.
        var haveCharacters = LobbyResult.charList.FindAll(x => x.characterPurchaseType == CharacterPurchaseType.PURCHASED || x.characterPurchaseType == CharacterPurchaseType.FREE);
        // With no owned characters, no coroutine starts and no completion alert appears.
        if (haveCharacters == null || haveCharacters.Count <= 0)
        {
            return;
        }

        // Runs as a coroutine so each purchase can wait for its callback before the next one
        // starts.
        StartCoroutine(AdminBuySkins(haveCharacters));
    }

    IEnumerator AdminBuySkins(List<Character> haveCharacters)
    {
        if (!Debug.isDebugBuild)
        {
            yield break;
        }

        ArchLogger.DebugHighlight("[어드민] 총 스킨 개수 : {0}", LobbyResult.skinList.Count);

        foreach (var i in haveCharacters)
        {
            // Selects this character's skins that are not yet owned, reading the skin list afresh
            // for each character.
            Predicate<CharacterSkin> c = x => x.IsSameChracter(i.characterClass) && !x.owned;
            var noHaveSkins = LobbyResult.skinList.FindAll(c);

            ArchLogger.DebugHighlight("[어드민] : {0}  / 미보유 스킨 개수 = {1}", GameDB.character.GetCharacterName(i.characterClass), noHaveSkins.Count);
            if (noHaveSkins != null && noHaveSkins.Count > 0)
            {
                foreach (var j in noHaveSkins)
                {
                    // A per-skin flag that only the purchase callback clears. The loop below
                    // yields one frame at a time until then, so purchases never overlap, and a
                    // callback that never arrives leaves the coroutine waiting.
                    bool isWaiting = true;

                    ArchLogger.DebugHighlight("[어드민] : 구매스킨 {0}", GameDB.character.GetSkinName(j.characterSkinType));
                    var product = GameDB.product.FindCharacterSkin(j.characterSkinType);
                    Action<ProductApi.PurchaseResult> d = result =>
                    {
                        // After each purchase, the entered character is reset from the selected
                        // character's number and given the skin just bought, and the currency
                        // display is refreshed.
                        LobbyResult.SetEnterCharacterByNumber(LobbyResult.selectedChar.characterNum);
                        LobbyResult.enterChar.activeCharacterSkinType = j.characterSkinType;

                        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();

                        isWaiting = false;
                    };

                    MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(product, d);

                    while (isWaiting)
                    {
                        yield return null;
                    }
                }
            }
        }

        // Runs once after every owned character has been processed, even when no skin was bought.
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
        PopUpControl.inst.Alert("어드민", "미보유 스킨 구매 완료", null);
    }


    #endregion
    #endregion

    #region UI Event Listner
    /// <summary>
    /// 商店底部的选项卡 UI
    /// 상점하단에 있는 tab UI
    /// </summary>
    /// <param name="_gameObj"></param>
    public void OnClickShop(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_SLIDE);
        // The tab name is taken from the clicked button's name by StringUtil.GetLastIndexString
        // and must equal one of the cases below.
        LoadTabByName(StringUtil.GetLastIndexString(_gameObj.name));
    }

    /// <summary>
    /// tabName에 따라 해당 탭을 로드합니다.
    /// </summary>
    /// <param name="tabName"></param>
    public void LoadTabByName(string tabName)
    {
        // A name that matches no case is ignored.
        switch (tabName)
        {
            case "Close":
                {
                    // Resetting to NONE means that when the shop is enabled again, its product
                    // callback redraws nothing until a tab is pressed. The next press of any tab
                    // then passes the same-tab check.
                    Instance.Tab_Shop_Panel_Type = PanelShopTabType.NONE;
                    LayerControl.Instance.CloseLastPanel();
                }
                break;
            case "HOME":
                {
                    if (Tab_Shop_Panel_Type != PanelShopTabType.HOME)
                    {
                        Instance.Tab_Shop_Panel_Type = PanelShopTabType.HOME;
                        UpdateStatus();
                    }
                }
                break;
            case "SKIN":
                {
                    if (Tab_Shop_Panel_Type != PanelShopTabType.SKIN)
                    {
                        Instance.Tab_Shop_Panel_Type = PanelShopTabType.SKIN;
                        // The skin list is fetched only when it is missing or empty; otherwise the
                        // tab redraws at once. The tab is marked SKIN before the request, so
                        // pressing SKIN again while the request runs is ignored.
                        if (LobbyResult.skinList == null || LobbyResult.skinList.Count <= 0)
                        {
                            var request = CharacterApi.skins();
                            MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
                            RequestDelegate.request<CharacterApi.SkinsResult>(request, (err, res) => {
                                // The loading indicator is turned off first in the callback, on
                                // both the error and the success path.
                                MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
                                if (err != null)
                                {
                                    ArchLogger.Error(err.message);
                                    // Set back so a later tap on the tab asks again.
                                    Instance.Tab_Shop_Panel_Type = PanelShopTabType.NONE;
                                    return;
                                }

                                // The fetched skins are stored in LobbyResult, so later SKIN
                                // presses skip the request.
                                LobbyResult.skinList = res.skins;
                                UpdateStatus();
                            });
                        }
                        else
                        {
                            UpdateStatus();
                        }

                    }
                }
                break;
            case "ITEM":
                {
                    if (Tab_Shop_Panel_Type != PanelShopTabType.ITEM)
                    {
                        Instance.Tab_Shop_Panel_Type = PanelShopTabType.ITEM;
                        UpdateStatus();
                    }
                }
                break;
            case "POTENTIAL":
                {
                    if (Tab_Shop_Panel_Type != PanelShopTabType.POTENTIAL)
                    {
                        Instance.Tab_Shop_Panel_Type = PanelShopTabType.POTENTIAL;
                        UpdateStatus();
                    }
                }
                break;
            case "CURRENCY":
                {
                    if (Tab_Shop_Panel_Type != PanelShopTabType.CURRENCY)
                    {
                        Instance.Tab_Shop_Panel_Type = PanelShopTabType.CURRENCY;

                        // The currency list is focused on GOLD before the redraw, but only when
                        // switching to this tab from another one.
                        Lobby_Tab_Shop_Currency.Instance.SetScrollFocus(PurchaseMethod.GOLD);
                        UpdateStatus();
                    }
                }
                break;
        }
    }
    #endregion

    /// <summary>
    /// Shape of the admin currency reply; only the user field is read.
    /// </summary>
    private class OnClickAdminResult
    {
        public User user;
    }

    /// <summary>
    /// Member names double as tab-button names: LoadTabByName matches them as text and UpdateStatus
    /// passes them to SelectTab, so renaming a member breaks both lookups.
    /// </summary>
    public enum PanelShopTabType // Tab 버튼들의 순서 및 개수
    {
        NONE = 0,
        HOME,
        SKIN,
        ITEM,
        POTENTIAL,
        CURRENCY,
    }
}
