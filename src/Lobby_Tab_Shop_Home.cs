/*
 * Builds the shop home tab. Each time purchase histories update, it rebuilds three grids of
 * product tiles (new arrivals, discounted characters and discounted skins), shows or hides the
 * starter and character pack sections, and then repositions the table and scroll view.
 * InitConnectObject must run before the first UpdatePanel, because setPanel and makeList use the
 * prefabs, labels, table and scroll view it binds. Product lists come from Lobby_Product_Manager
 * and configs from GameDB. Each tile's click handler opens the character tab, opens a skin list,
 * or, for a pack, opens a purchase popup. A completed pack purchase sets the bought character as
 * the entering character with the new skin, then reloads products and redraws the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BlackSurvival.Model;
using UnityEngine;

public class Lobby_Tab_Shop_Home : MonoBehaviour
{

    /// <summary>
    /// Backing field for Instance; only the public setter assigns it.
    /// </summary>
    private static Lobby_Tab_Shop_Home instance;

    /// <summary>
    /// Pack components found under the two pack title objects in InitConnectObject. setPanel
    /// initialises them only while their pack is unpurchased.
    /// </summary>
    private Lobby_StarterPack starterPack;
    private Lobby_CharacterPack characterPack;

    /// <summary>
    /// Pack configs cleared in InitConnectObject and looked up lazily on the next setPanel, so a
    /// re-init forces a fresh lookup.
    /// </summary>
    private ProductConfigPack startPackData;
    private ProductConfigPack characterPackData;
    public UIGrid newGrid;
    public UIGrid discountCharGrid;
    public UIGrid discountSkinGrid;
    public GameObject newTitle;
    public GameObject discountCharTitle;
    public GameObject discountSkinTitle;
    /// <summary>
    /// Title labels of the two discount sections; makeList writes the sale period text into them.
    /// </summary>
    private UILabel lbDiscountCharTitle;
    private UILabel lbDiscountSkinTitle;
    
    public GameObject starterpackTitle;
    public GameObject characterpackTitle;
    /// <summary>
    /// Table holding every section; it is repositioned after titles are toggled so hidden sections
    /// take no space.
    /// </summary>
    private UITable table;
    /// <summary>
    /// Tile prefab cloned into all three grids; each clone must carry a ShopHomeSkinObject
    /// component.
    /// </summary>
    private GameObject skinObj;
    private UIScrollView scrollView;
    
    /// <summary>
    /// Prefabs handed to the starter pack component when it is initialised.
    /// </summary>
    private GameObject plusMark;
    private GameObject item;

    /// <summary>
    /// These hold the lists passed to makeList, and tile callbacks index into them with the loop
    /// counter.
    /// </summary>
    private List<NewProduct> newList;
    private List<Product> promotionList;


    public static Lobby_Tab_Shop_Home Instance
    {
        set { instance = value; }
        get { return instance; }
    }


    /// <summary>
    /// Resets the cached pack configs and both lists, loads the prefabs from Resources, and binds
    /// child components by name. The table is bound under the scroll view, so the scroll view must
    /// be bound first.
    /// </summary>
    public void InitConnectObject()
    {
        startPackData = null;
        characterPackData = null;
        newList = new List<NewProduct>();
        promotionList = new List<Product>();
        skinObj = Resources.Load<GameObject>("PoolPrefab/LobbyUI/Pool_Shop_Home_Product");
        scrollView = GameUtil.Bind<UIScrollView>(transform, "Scroll_Shop_Home");
        lbDiscountCharTitle = GameUtil.Bind<UILabel>(discountCharTitle.transform, "Label_Shop_Title");
        lbDiscountSkinTitle = GameUtil.Bind<UILabel>(discountSkinTitle.transform, "Label_Shop_Title");
        plusMark = Resources.Load<GameObject>("PoolPrefab/LobbyUI/PlusMark");
        table = GameUtil.Bind<UITable>(scrollView.transform, "Table");
        item = Resources.Load<GameObject>("PoolPrefab/LobbyUI/starterPack_Item");
        starterPack = starterpackTitle.transform.FindChild("StarterPack").GetComponent<Lobby_StarterPack>();
        characterPack = characterpackTitle.transform.FindChild("CharacterPack").GetComponent<Lobby_CharacterPack>();
    }

    /// <summary>
    /// Subscribing only while enabled means a hidden tab is not rebuilt. The matching removal in
    /// OnDisable keeps repeated enables from stacking handlers that would rebuild the panel more
    /// than once.
    /// </summary>
    void OnEnable()
    {
        Lobby_Product_Manager.inst.OnUpdatePurchaseHistories += UpdatePanel;        
    }
    
    void OnDisable()
    {
        Lobby_Product_Manager.inst.OnUpdatePurchaseHistories -= UpdatePanel;
    }

    /// <summary>
    /// Pulls the manager's current lists on every call, so the panel always reflects the latest
    /// histories rather than a copy.
    /// </summary>
    public void UpdatePanel()
    {
        setPanel(
            Lobby_Product_Manager.inst.GetNewProducts,
            Lobby_Product_Manager.inst.GetAllPromotion,
            Lobby_Product_Manager.inst.GetPurchaseHistories,
            Lobby_Product_Manager.inst.GetOwnCharacters,
            Lobby_Product_Manager.inst.GetOwnSkins);
    }

    /// <summary>
    /// The order matters here. makeList first refills the grids, the pack sections are then
    /// toggled, setGridPosition makes each title match its grid's child count, and only after that
    /// are the table and scroll view repositioned.
    /// </summary>
    private void setPanel(List<NewProduct> newProduct, List<Product> promotionProducts,
        List<PurchaseHistory> purchaseHistories, List<Character> ownCharacters, List<CharacterSkin> ownSkins)
    {
        if (startPackData == null)
        {
            startPackData = GameDB.product.FindPack("PKIP001");
        }
        if (characterPackData == null)
        {
            characterPackData = GameDB.product.FindPack("PKIP002");
        }

        makeList(newProduct, promotionProducts, ownCharacters, ownSkins);

        // The starter pack is initialised only when setPackList reports it unpurchased and has
        // made its title visible.
        if (setPackList(starterpackTitle, "PKIP001"))
        {
            starterPack.init(startPackData, item, plusMark);
        }

        // When every character in the pack is already owned at five stars, IsHavingAllCharacters
        // hides the title itself, and the purchase check is skipped.
        if (IsHavingAllCharacters(characterPackData) == false)
        {
            if (setPackList(characterpackTitle, "PKIP002"))
            {
                characterPack.init(characterPackData);
            }
        }

        setGridPosition(newGrid, newTitle);
        setGridPosition(discountCharGrid, discountCharTitle);
        setGridPosition(discountSkinGrid, discountSkinTitle);

        table.Reposition();
        scrollView.ResetPosition();
    }

    /** 패키지 리스트를 셋팅하고 결과를 반환합니다. */
    private bool setPackList(GameObject title, string packId)
    {
        // A purchased pack hides its section and returns false, so the caller skips init.
        // Otherwise the title is shown and true asks the caller to fill it. The activeSelf checks
        // avoid redundant SetActive calls.
        if (Lobby_Product_Manager.inst.IsPurchasedProduct(packId))
        {
            if (title.activeSelf)
            {
                title.SetActive(false);
            }
            return false;
        }
        if (title.activeSelf == false)
        {
            title.SetActive(true);
        }
        return true;
    }

    /// <summary>
    /// Returns true only when each character in the pack is owned as FREE or PURCHASED at FIVE_STAR
    /// grade. In that case it also hides the character pack title. A null pack or a pack with no
    /// products returns false, so the section is still considered. For example, a pack of 3
    /// characters with 2 owned at five stars gives 3 != 2, so it returns false.
    /// </summary>
    private bool IsHavingAllCharacters(ProductConfigPack characterPackData)
    {
        if (characterPackData == null)
        {
            return false;
        }

        List<CharacterClassData> charDataList = new List<CharacterClassData>();
        for (int i = 0; i < characterPackData.products.Count; i++)
        {
            // Each product id in the pack is mapped to its character config, and then to that
            // character's class data.
            ProductConfigCharacter characterProduct = GameDB.product.FindCharacterPack(characterPackData.products[i]);
            CharacterClassData charData = GameDB.character.Find(characterProduct.characterClass);
            charDataList.Add(charData);
        }
        int characterCount = charDataList.Count;

        if (characterCount == 0)
        {
            ArchLogger.Error("[Lobby_CharacterPack.IsHavingAll] characterCount is zero");          
            return false;
        }
        int filteredCharacterCount = 0;

        for (int i = 0; i < charDataList.Count; i++)
        {
            CharacterClassData characterClassData = charDataList[i];
            // Reads the manager's owned characters directly, not the list passed to setPanel;
            // UpdatePanel takes both from the same manager property.
            Character filteredCharacter = Lobby_Product_Manager.inst.GetOwnCharacters
                .Find(x => x.characterClass == characterClassData.characterNum && 
                (x.characterPurchaseType == CharacterPurchaseType.FREE 
                || x.characterPurchaseType == CharacterPurchaseType.PURCHASED)
                && x.characterGrade == CharacterGrade.FIVE_STAR);
            if (filteredCharacter != null)
            {
                filteredCharacterCount += 1;
            }                
        }


        if (characterCount == filteredCharacterCount)
        {
            characterpackTitle.SetActive(false);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Clears all three grids, then rebuilds the new-arrival grid from newProduct and the two
    /// discount grids from promotions. A tile's name and its closures use its index in the source
    /// list.
    /// </summary>
    private void makeList(List<NewProduct> newProduct, List<Product> promotions, List<Character> ownCharacters, List<CharacterSkin> ownSkins)
    {
        if (newGrid.GetChildList().Count > 0)
        {
            NGUITools.DestroyChildren(newGrid.transform);
        }

        if (discountCharGrid.GetChildList().Count > 0)
        {
            NGUITools.DestroyChildren(discountCharGrid.transform);
        }

        if (discountSkinGrid.GetChildList().Count > 0)
        {
            NGUITools.DestroyChildren(discountSkinGrid.transform);
        }
        // A null or empty list of new products hides the new-arrival title and leaves its grid
        // empty.
        if (newProduct == null || newProduct.Count <= 0)
        {
            if (newTitle.activeSelf)
            {
                newTitle.SetActive(false);
            }
        }
        else
        {
            newList = newProduct;
            for (int i = 0; i < newList.Count; i++)
            {
                bool isPack;
                // A pack is identified by its first product, a character. If the player already
                // owns that character, no tile is created for the pack.
                if (GameDB.product.IsPack(newList[i].productId) == true)
                {
                    var pack = GameDB.product.FindPack(newList[i].productId);
                    var character = GameDB.product.FindCharacterGem(pack.products[0]);

                    if (ownCharacters.Exists(x => x.characterClass == character.characterClass))
                    {
                        continue;
                    }
                    isPack = true;
                }
                else
                {
                    isPack = false;
                }
                var obj = NGUITools.AddChild(newGrid.gameObject, skinObj);
                var shopHomeSkinObject = obj.GetComponent<ShopHomeSkinObject>();

                // CreateProduct runs this callback synchronously, so i still points at the current
                // product. Every tile is first marked as new. If the product has a promotion, it
                // is switched to a sale tile with the promotion's sale price and discount percent.
                // isOwned is always false for packs.
                CreateProduct(ownCharacters, ownSkins, shopHomeSkinObject, newList[i].productId, i, isPack, (result, isOwned) =>
                {
                    result.setNewProduct(true);

                    Product product = !Lobby_Product_Manager.inst.IsExistPromotion(newList[i].productId) ?
                        null : Lobby_Product_Manager.inst.GetSaleProduct(newList[i].productId);

                    if (product != null)
                    {
                        result.setNewProduct(false);
                        result.setSaleProduct(isPack, product.salePrice, product.promotion.discountPercent, isOwned);
                    }
                });
            }

            newGrid.Reposition();
        }

        // A null promotion list hides both discount titles. An empty list leaves both grids empty,
        // and the child-count checks below hide the titles.
        if (promotions == null)
        {
            if (discountCharTitle.activeSelf)
            {
                discountCharTitle.SetActive(false);
            }
            if (discountSkinTitle.activeSelf)
            {
                discountSkinTitle.SetActive(false);
            }
        }
        else
        {
            promotionList = promotions;
            bool firstChar = true;
            bool firstSkin = true;
            for (int i = 0; i < promotionList.Count; i++)
            {
                // Packs never appear in the discount grids.
                if (GameDB.product.IsPack(promotionList[i].productId) == true)
                {
                    continue;
                }

                ProductConfigCharacterSkin charSkin = GameDB.product.FindCharacterSkin(promotionList[i].productId);
                // A product with no skin config is treated as a character product and goes to the
                // character grid.
                if (charSkin == null)
                {
                    var obj = NGUITools.AddChild(discountCharGrid.gameObject, skinObj);

                    // Only the first promotion of each kind writes the section label, so the
                    // periods of later promotions are not shown.
                    if (firstChar)
                    {
                        lbDiscountCharTitle.text = salePeriod(promotionList[i].promotion, "캐릭터");
                        firstChar = false;
                    }


                    var shopHomeSkinObject = obj.GetComponent<ShopHomeSkinObject>();
                    // The callback fires inside CreateCharacterProduct, before the loop advances,
                    // so promotionList[i] is the current promotion.
                    CreateCharacterProduct(ownCharacters, shopHomeSkinObject, promotionList[i].productId, i, (isOwned) => {
                        shopHomeSkinObject.setSaleProduct(true, promotionList[i].salePrice, promotionList[i].promotion.discountPercent, isOwned);
                    });
                }
                else
                {
                    var obj = NGUITools.AddChild(discountSkinGrid.gameObject, skinObj);
                    if (firstSkin)
                    {
                        lbDiscountSkinTitle.text = salePeriod(promotionList[i].promotion, "스킨");
                        firstSkin = false;
                    }
                        

                    var shopHomeSkinObject = obj.GetComponent<ShopHomeSkinObject>();
                    CreateSkinProduct(ownSkins, shopHomeSkinObject, promotionList[i].productId, i, (isOwned) => {
                        shopHomeSkinObject.setSaleProduct(true, promotionList[i].salePrice, promotionList[i].promotion.discountPercent, isOwned);
                    });
                }

            }

            // Grids are repositioned before their child counts are read to decide whether each
            // title stays visible.
            discountCharGrid.Reposition();
            discountSkinGrid.Reposition();

            if (discountCharGrid.GetChildList().Count <= 0)
            {
                if (discountCharTitle.activeSelf)
                {
                    discountCharTitle.SetActive(false);
                }
            }

            if (discountSkinGrid.GetChildList().Count <= 0)
            {
                if (discountSkinTitle.activeSelf)
                {
                    discountSkinTitle.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Shows the title when the grid has children and hides it otherwise. It uses activeSelf so
    /// unchanged titles are not touched.
    /// </summary>
    private void setGridPosition(UIGrid grid, GameObject title)
    {
        if (grid.GetChildList().Count <= 0)
        {
            if (title.activeSelf)
            {
                title.SetActive(false);
            }
        }
        else
        {
            if (title.activeSelf == false)
            {
                title.SetActive(true);
            }
        }
    }    

    /// <summary>
    /// Builds a section label from the localised sale word for the product kind. Inside the
    /// promotion period it appends the remaining time: with at least one day left it shows days and
    /// hours, otherwise hours and minutes. For example, 1 day 5 hours 30 minutes gives 1 and 5,
    /// while 0 days 3 hours 20 minutes gives 3 and 20.
    /// </summary>
    private string salePeriod(Promotion promotion, string product)
    {
        if (promotion.IsWithinPeriod())
        {
            string remainTime = string.Empty;
            TimeSpan remain = promotion.remainTime();
            if (remain.Days > 0)
            {
                remainTime = LocalizationDB.StringFormat("{0}일 {1}시간 남음", promotion.remainTime().Days, promotion.remainTime().Hours);
            }
            else
            {
                remainTime = LocalizationDB.StringFormat("{0}시간 {1}분 남음", promotion.remainTime().Hours, promotion.remainTime().Minutes);
            }
            // A fixed run of spaces separates the sale label from the remaining time on one line.
            return string.Format("{0}            {1}", LocalizationDB.Dynamic(string.Format("{0} 세일", product)), remainTime);            
        }
        else
        {
            return LocalizationDB.Dynamic(string.Format("{0} 세일", product));
        }

    }

    /// <summary>
    /// Chooses the tile builder. A pack always reports not owned. Other products use the skin
    /// config lookup to choose between the character and skin builders, whose callbacks set isOwned
    /// before the outer callback runs.
    /// </summary>
    private void CreateProduct(List<Character> ownCharacters, List<CharacterSkin> ownSkins, ShopHomeSkinObject item, string productId, int index, bool isPack, Action<ShopHomeSkinObject, bool> callback)
    {
        if (isPack)
        {
            item = CreatePackProduct(item, productId, index);
            callback (item, false);
        }
        else
        {
            bool isOwned = false;
            ProductConfigCharacterSkin charSkin = GameDB.product.FindCharacterSkin(productId);

            if (charSkin == null)
            {
                item = CreateCharacterProduct(ownCharacters, item, productId, index, (result) => isOwned = result);
            }
            else
            {
                item = CreateSkinProduct(ownSkins, item, productId, index, (result) => isOwned = result);
            }
            callback (item, isOwned);
        }
    }

    /// <summary>
    /// A null owned list counts as not owned. The tile shows the default skin texture, the
    /// character name, and either the price or the owned label. Clicking it opens the character tab
    /// for that class.
    /// </summary>
    private ShopHomeSkinObject CreateCharacterProduct(List<Character> ownCharacters, ShopHomeSkinObject item, string productId, int index, Action<bool> callback)
    {
        ProductConfigCharacter character = GameDB.product.FindCharacterGem(productId);
        bool isOwn = false;
        if (ownCharacters != null)
        {
            isOwn = ownCharacters.Exists(x => x.characterClass == character.characterClass);
        }

        item.Init(GameDB.character.GetDefaultSkinTexture(character.characterClass),
            GameDB.character.GetCharacterName(character.characterClass),
            GetPriceText(isOwn, character),
            isOwn).setCallback(
                new EventDelegate.Callback(
                    delegate()
                    {
                        GoCharacter(character.characterClass);
                    }
                )
            );
        // index is the position in the source list, so skipped entries leave gaps in the numbering.
        item.gameObject.name = "character" + index;
        callback(isOwn);
        return item;
    }

    /// <summary>
    /// Same flow as the character tile, but ownership is matched on skin type and a click opens the
    /// skin list for that skin.
    /// </summary>
    private ShopHomeSkinObject CreateSkinProduct(List<CharacterSkin> ownSkins, ShopHomeSkinObject item, string productId, int index, Action<bool> callback)
    {
        ProductConfigCharacterSkin characterSkin = GameDB.product.FindCharacterSkin(productId);
        bool isOwn = false;
        if (ownSkins != null)
        {
            isOwn = ownSkins.Exists(x => x.characterSkinType == characterSkin.characterSkinType);
        }

        item.Init(GameDB.character.GetSkinTexture(characterSkin.characterSkinType),
           GameDB.character.GetSkinSlotName(characterSkin.characterSkinType),
          GetPriceText(isOwn, characterSkin),
            isOwn).setCallback(
                new EventDelegate.Callback(
                    delegate()
                    {
                        GoSkin(characterSkin.characterSkinType);
                    }
                    )
                );
        item.gameObject.name = "skin" + index;
        callback(isOwn);
        return item;
    }

    /// <summary>
    /// Expects the pack's first product to be a character and its second a skin. The tile itself
    /// shows the original price. The popup price, fixed when the tile is built, strikes out the
    /// original price when a promotion exists: an original of 300 with a sale price of 240 becomes
    /// "[s]300[/s] 240".
    /// </summary>
    private ShopHomeSkinObject CreatePackProduct(ShopHomeSkinObject item, string productId, int index)
    {
        ProductConfigPack pack = GameDB.product.FindPack(productId);
        ProductConfigCharacter charac = GameDB.product.FindCharacterGem(pack.products[0]);
        ProductConfigCharacterSkin charSkin = GameDB.product.FindCharacterSkin(pack.products[1]);

        string extra = string.Format("{0}&{1}", LocalizationDB.Dynamic("캐릭터"), LocalizationDB.Dynamic("스킨"));
        string title = string.Format("{0}\n{1}", GameDB.character.GetCharacterName(charac.characterClass), extra);
        string price = ((int)pack.originalPrice).ToString();

        Product product = !Lobby_Product_Manager.inst.IsExistPromotion(productId) ?
            null : Lobby_Product_Manager.inst.GetSaleProduct(productId);

        if(product != null)
        {
            price = string.Format("[s]{0}[/s] {1}", (int)pack.originalPrice, (int)product.salePrice);
        }

        item.Init(
            GameDB.character.GetDefaultSkinTexture(charac.characterClass),
             GameDB.character.GetSkinTexture(charSkin.characterSkinType),
            title, GetPriceText(false, pack), false).setCallback(
                new EventDelegate.Callback(
                    delegate()
                    {
                        PopUpControl.inst.PurcharseSpritePopup(
                            LocalizationDB.Dynamic("새로 도착한 상품"),
                            string.Format("{0}\n{1}", GameDB.character.GetCharacterName(charac.characterClass), GameDB.character.GetSkinName(charSkin.characterSkinType)),
                            LocalizationDB.Dynamic("주의: 이 상품은 환불할 수 없습니다\\n구매하시겠습니까?"),
                            price,
                            pack.purchaseMethod,
                             "Lobby_Shop_Characterpack_Icon",
                            new EventDelegate.Callback(
                                () => {
                                Lobby_Product_Manager.inst.PurchaseItem(
                                pack,
                                result =>
                                {
                                    // The purchase result is searched for the entry carrying a
                                    // character and the entry carrying skins.
                                    Purchase resChar = result.purchaseResult.packResult.Find(data => data.character != null);
                                    if (resChar == null)
                                    {
                                        ArchLogger.Error("신규상품 팩에 문제가 발생하였습니다. :: 구매 결과 캐릭터 데이터가 null");
                                    }
                                    Purchase skin = result.purchaseResult.packResult.Find(data => data.characterSkins != null);
                                    // Takes the first bought skin whose type differs from the
                                    // character's active skin type, which is the skin applied
                                    // below.
                                    CharacterSkin resSkin = skin.characterSkins.Find(data => data.characterSkinType != resChar.character.activeCharacterSkinType);
                                    if (resSkin == null)
                                    {
                                        ArchLogger.Error("신규상품 팩에 문제가 발생하였습니다. :: 구매 결과 스킨 데이터가 null");
                                    }

                                    // The entering character is changed on the server first. If
                                    // the local character list is still null or empty, it is
                                    // fetched before the character and skin are applied.
                                    Lobby_Request_Manager.Instance.ChangeEnterChar(resChar.character.characterNum,
                                        () =>
                                        {
                                            if (LobbyResult.charList == null || LobbyResult.charList.Count <= 0)
                                            {
                                                Lobby_Request_Manager.inst.UpdateCharacters(
                                                    () =>
                                                    {
                                                        SetEnterCharacter(resChar.character, resSkin.characterSkinType);
                                                    });
                                            }
                                            else
                                            {
                                                SetEnterCharacter(resChar.character, resSkin.characterSkinType);
                                            }
                                        });

                                    // The product reload runs beside the entering-character chain,
                                    // with no ordering between them, and redraws the panel when it
                                    // finishes.
                                    Lobby_Product_Manager.inst.GetAllProduct(r => {
                                        UpdatePanel();
                                    });
                                    
                                    }); }
                                )
                            );
                    }
                )
            );
        // Pack tiles get a "zpack" name prefix, unlike the "character" and "skin" names of other
        // tiles.
        item.gameObject.name = "zpack" + index;
        return item;
    }

    /// <summary>
    /// Sets the selected and entering character locally, then requests the skin change. The local
    /// skin type, UI refreshes and reward popup wait for that request's callback.
    /// </summary>
    private void SetEnterCharacter(Character character, int skinType)
    {
        LobbyResult.SetSelctedCharacter(character);
        LobbyResult.SetEnterCharacterFromServer(character);
        Lobby_Request_Manager.Instance.ChagneSkinType(character.characterNum, skinType, () =>
        {
            LobbyResult.enterChar.activeCharacterSkinType = skinType;
            Lobby_UIData_Refresher.Instance.RefreshUIDataInTabCharacterStatus();
            Lobby_UIData_Refresher.Instance.RefreshUIDataInMainEnterPicFrame();
            Lobby_UIData_Refresher.Instance.RefreshUIDataInMainCurrency();
            PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("캐릭터&스킨을 구매하였습니다."), PopupImageFormat.SPRITE, "Lobby_Shop_Characterpack_Icon", "LobbyUI_4th", true);
        });        
    }

    /// <summary>
    /// Owned products show the localised owned label instead of a price; otherwise the original
    /// price is shown as its plain ToString form.
    /// </summary>
    private string GetPriceText(bool isOwn, ProductConfigData product)
    {
        if (isOwn)
        {
            return LocalizationDB.Dynamic("보유중");
        }
        else
        {
            return product.originalPrice.ToString();
        }
    }

    /// <summary>
    /// Plays the button sound, then makes sure the character list is loaded before selecting the
    /// character that owns the skin type and requesting its skin list panel.
    /// </summary>
    public void GoSkin(int selectedSkinType)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        CheckCharacterList(() =>
        {
            
            LobbyResult.SetSelctedCharacter(Lobby_Data_Checker.Instance.GetSelectedCharIndexBySkinType(selectedSkinType));
            Lobby_Request_Manager.Instance.GetSelectedCharSkinListAndShowPanel(LobbyResult.selectedChar.characterClass, selectedSkinType);            
        });
    }

    /// <summary>
    /// Selects the character by class, plays its selection voice and shows the character tab. If
    /// the tab is already on STATUS, its status data is refreshed directly; otherwise the tab type
    /// is switched to STATUS.
    /// </summary>
    public void GoCharacter(int characterClass)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        CheckCharacterList(() =>
        {
            LobbyResult.SetSelctedCharByCharClass(characterClass);
            SoundManager.Instance.PlaySoundVoice_Character(characterClass, SoundTotalSituation.SELECT);
            LayerControl.Instance.ShowPanel(Lobby_Tab_Character.Instance.gameObject);
            if (Lobby_Tab_Character.Instance.Tab_Char_Panel_Type != Lobby_Tab_Character.PanelCharacterTabType.STATUS)
            {
                Lobby_Tab_Character.Instance.Tab_Char_Panel_Type = Lobby_Tab_Character.PanelCharacterTabType.STATUS;
            }
            else
            {
                Lobby_UIData_Refresher.Instance.RefreshUIDataInTabCharacterStatus();
            }
        });
    }

    /// <summary>
    /// Fetches characters only when the list is null; a non-null empty list runs the callback at
    /// once. A null callback is ignored on both paths.
    /// </summary>
    private void CheckCharacterList(Action callback)
    {
        if(LobbyResult.charList == null)
        {
            Lobby_Request_Manager.inst.UpdateCharacters(() =>
            {
                if (callback != null) { callback(); }                
            });
        }
        else
        {
            if (callback != null) { callback(); }            
        }
    }
}
