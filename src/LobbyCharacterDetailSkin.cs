/*
 * Shows one character's skins in the lobby detail view as a large preview plus a scrolling list
 * built from four recycled slots. The caller supplies the list and character code, then calls
 * SetActiveCharacterSkinType, which draws the preview and rebuilds the list. Each slot is filled
 * by SetSkinItemList from the shared skinList, cursorSkinType and the owned-character data. A
 * click either previews an owned skin and updates the entry buttons, or opens the purchase popup,
 * whose success callback activates the bought skin and reloads the character detail.
 */
using UnityEngine;
using System.Collections.Generic;
using BlackSurvival.Model;

public class LobbyCharacterDetailSkin : MonoBehaviour {

    /// <summary>
    /// Skin currently in the preview; it can differ from the character's equipped skin,
    /// own.activeCharacterSkinType, after an owned skin is clicked.
    /// </summary>
    public int ActiveCharacterSkinType { get; set; }

    private SkinRenderer mainCharacter;

    private UIWrapContent wrapContent;
    private UIScrollView scrollView;
    private List<CharacterSkin> skinList;
    private List<Product> promotionList;

    /// <summary>
    /// Pooled slots taken from the first four children of the wrap content in Awake, so that object
    /// needs at least four children or GetChild throws.
    /// </summary>
    private GameObject[] skinItemList;
    private const int skinItemListcount = 4;
    /// <summary>
    /// Distance between neighbouring slots, handed to the wrap content as its item size.
    /// </summary>
    private const int skinItemGapSize = 250;
    private int selectedCharacterCode;
    /// <summary>
    /// Kept between opening the purchase popup and OnPurchased, because the purchase callback
    /// receives only the result, not the skin.
    /// </summary>
    private int purchaseSkinType;
    /// <summary>
    /// Skin drawn with the blue frame; changed on activation and purchase but not by clicking an
    /// owned skin, and the list isn't rebuilt on click, so the highlight stays on the earlier skin.
    /// </summary>
    private int cursorSkinType;

    private readonly Vector2 scrollViewInitPos = new Vector2(0f, 15f);
    /// <summary>
    /// Opposite of scrollViewInitPos, so moving the view and shifting the clip offset by the same
    /// amount leaves the visible region in place.
    /// </summary>
    private readonly Vector2 scrollViewInitOffset = new Vector2(0f, -15f);
	public const string blueColor = "#3CA3E6FF";
    void Awake()
    {
        skinList = new List<CharacterSkin>();
        skinItemList = new GameObject[skinItemListcount];

        mainCharacter = GameUtil.Bind<SkinRenderer>(transform, "SkinRenderer");

        wrapContent = GameUtil.Bind<UIWrapContent>(transform, "ListScroll/WrapContent");
        scrollView = GameUtil.Bind<UIScrollView>(transform, "ListScroll");
        for (int i = 0; i < skinItemList.Length; i++)
        {
            skinItemList[i] = wrapContent.transform.GetChild(i).gameObject;
        }
    }

    /// <summary>
    /// Walks every child of the wrap content, not only the four pooled slots, so each child must
    /// carry a Lobby250Item.
    /// </summary>
    public void Reset()
    {
        mainCharacter.ClearSkin();

        for (int i = 0; i < wrapContent.transform.childCount; ++i)
        {
            wrapContent.transform.GetChild(i).GetComponent<Lobby250Item>().reset();
        }
    }

    /// <summary>
    /// Keeps the caller's list by reference and sorts it in place by ascending skin type, so the
    /// caller's list is reordered too; lists with fewer than two entries are already in order.
    /// </summary>
    public void SetSkinList(List<CharacterSkin> skinList) {
        this.skinList = skinList;
        if (skinList.Count < 2) {
            return;
        }
        this.skinList.Sort((x, y) => x.characterSkinType.CompareTo(y.characterSkinType));
    }

    public List<CharacterSkin> GetSkinList() {
        return skinList;
    }

    public void SetSelectedCharacterCode(int selectedCharacterCode) {
        this.selectedCharacterCode = selectedCharacterCode;
    }

    public void SetActiveCharacterSkinType(int activeCharacterSkinType,bool live2D , CharacterStatus characterStatus)
    {
        // Both the active skin and the highlight are reset to the given type before the list is
        // rebuilt, so the new skin's slot gets the blue frame.
        cursorSkinType = ActiveCharacterSkinType = activeCharacterSkinType;
        SetTexture(activeCharacterSkinType, live2D, characterStatus);

        if(skinList != null)
        {
            SetWrapContent(skinList.Count);
        }
    }

    private void SetTexture(int activeCharacterSkinType,bool live2D, CharacterStatus characterStatus) {
		mainCharacter.SetSkin(activeCharacterSkinType,live2D);
		// Dead characters are previewed in grayscale; any other status restores colour.
		SetGrayScale(characterStatus == CharacterStatus.DEAD);
    }

    public void SetGrayScale(bool isDead) {
        mainCharacter.GrayScale(isDead);
    }

    public bool IsGrayScale() {
        return mainCharacter.IsGrayScale();
    }
    #region Wrap Item

    /// <summary>
    /// The list scrolls toward negative indices, so the range runs from -(count-1) to 0; with 6
    /// skins minIndex is -5, and realIndex -3 maps through Mathf.Abs to skinList[3].
    /// </summary>
    private void SetWrapContent(int listCount) {
        if (wrapContent == null) {
            return;
        }
      
        wrapContent.cullContent = false;
        wrapContent.itemSize = skinItemGapSize;
        wrapContent.minIndex = -listCount + 1;
        wrapContent.maxIndex = 0;

        wrapContent.onInitializeItem = (go, wrapIndex, realIndex) => {

            var index = Mathf.Abs(realIndex);

            // A recycled slot outside the list keeps whatever card it showed before.
            if(index >= listCount)
            {
                return;
            }

            SetSkinItemList(go, index);
        };

        // Fills the pooled slots directly and hides the ones beyond the list before the scroll
        // view is moved back to its start.
        SetBaseData(listCount);
        if (scrollView != null) {
            scrollView.ResetPosition();
            scrollView.transform.localPosition = scrollViewInitPos;
            UIPanel panel = scrollView.GetComponent<UIPanel>();
            if (panel != null) {
                panel.clipOffset = scrollViewInitOffset;
            }
        }
        wrapContent.SortBasedOnScrollMovement();
    }

    /// <summary>
    /// Picks one card per skin in priority order: highlighted skin, default skin, owned skin, then
    /// an unowned skin described by its product. The highlighted card's label depends on owning the
    /// character, not the skin.
    /// </summary>
    private void SetSkinItemList(GameObject go, int index) {
        bool own = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetOwnCharacters.Exists(x => x.characterClass == selectedCharacterCode);
        int skinType = skinList[index].characterSkinType;
        if (cursorSkinType == skinType) {
            Color color;
            ColorUtility.TryParseHtmlString(blueColor, out color);
            if (own) {
                SetSkinItem(go, skinType, "사용중", color, skinList[index].activeLive2D);
            } else {
                SetSkinItem(go, skinType, "미보유", color ,skinList[index].activeLive2D);
            }
        } else if (GameDB.character.IsDefaultSkin(skinType)) {
            SetSkinItem(go, skinType, "보유중", Color.clear, skinList[index].activeLive2D);
        } else if (skinList[index].owned) {
            SetSkinItem(go, skinType, "보유중", Color.clear, skinList[index].activeLive2D);
        } else {
            Product p = GameDB.product.FindCharacterSkin(skinType);
            // Gem products get a priced card, with discount details if a promotion exists; any
            // other purchase method gets a text card passed own=false.
            if(p.purchaseMethod == PurchaseMethod.GEM) {
                bool onSale = MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion(p.productId);
                SetSkinItem(go, skinType, p, onSale, Color.clear);
            } else {
                SetSkinItem(go, skinType, "구매 불가", Color.clear, skinList[index].activeLive2D, false);
            }
        }
    }

    /// <summary>
    /// priceType is a localization key shown as text, not a number; own defaults to true, and only
    /// the unpurchasable case passes false. The click handler later reads skinType back as the
    /// button's option number.
    /// </summary>
    private void SetSkinItem(GameObject go, int skinType, string priceType, Color frameColor ,bool activeLive2D, bool own = true) {

		go.GetComponent<Lobby250Item> ().CreateCharacterSkinCard (LocalizationDB.CharacterSkinName(skinType),GameDB.character.GetSkinTexture (skinType), LocalizationDB.Dynamic(priceType), string.Empty, 
			GameDB.character.GetLobbyCharacterItmeRect (skinType), GameDB.character.ExistLive2D(skinType), own, frameColor).HaveLive2D (activeLive2D);
		go.GetComponent<Lobby250Item> ().SetOnClickEvent (OnClickItem, param: skinType);
    }

    private void SetSkinItem(GameObject go, int skinType, Product product, bool onSale, Color frameColor) {
        // A sale adds the promotion's discount tag and sale price on top of the normal gem card;
        // both paths pass own=false.
        if(onSale) {
            Promotion promotion = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetPromotion(product.productId);
            go.GetComponent<Lobby250Item>().CreateCharacterSkinCard(LocalizationDB.CharacterSkinName(skinType), GameDB.character.GetSkinTexture(skinType), product.price.ToString(), "Common_Gem", 
                GameDB.character.GetLobbyCharacterItmeRect(skinType) , GameDB.character.ExistLive2D(skinType) , false, frameColor)
                .AddTag(promotion.discountPercent)
                .AddDiscount(promotion.getSalePrice(product));
        } else {
			go.GetComponent<Lobby250Item>().CreateCharacterSkinCard(LocalizationDB.CharacterSkinName(skinType), GameDB.character.GetSkinTexture(skinType), product.price.ToString(),"Common_Gem",
				GameDB.character.GetLobbyCharacterItmeRect(skinType), GameDB.character.ExistLive2D(skinType), false, frameColor);
        }
        go.GetComponent<Lobby250Item>().SetOnClickEvent(OnClickItem, param: skinType);
    }
    #endregion
    /// <summary>
    /// Branches first on owning the character, then on owning the clicked skin. Without the
    /// character, an owned skin only alerts and a default skin does nothing; unowned non-default
    /// skins open the purchase popup.
    /// </summary>
    public void OnClickItem(ButtonProperty buttonProperty) {

        Character own = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetOwnCharacters.Find(x => x.characterClass == selectedCharacterCode);
        // Finds the skin by the option number stored when the card was built.
        CharacterSkin skin = skinList.Find(x => x.characterSkinType == buttonProperty.optionNumber);

        if (own == null) {
            if (skin.owned) {
                PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("캐릭터를 보유하고 있지 않습니다"));
            } else {
                if(!GameDB.character.IsDefaultSkin(buttonProperty.optionNumber)) {
                    purchaseSkinType = buttonProperty.optionNumber;
					PurchaseView purchaseView = Lobby_Panel<BigPopupControl>.inst.GetBigPopupInst<PurchaseView>();
					purchaseView.SetCharacterSkin(buttonProperty.optionNumber,OnPurchased);
					purchaseView.Open();
                }
            }
            return;
        }

        if(skin.owned) {
            // Only the preview, tooltip and buttons change; the character's equipped skin is
            // compared below but not modified.
            ActiveCharacterSkinType = buttonProperty.optionNumber;
			bool isSkinTooltip = !GameDB.character.IsDefaultSkin(ActiveCharacterSkinType);
			if(isSkinTooltip) {
				Lobby_Panel<LobbyCharacterDetail>.inst.SetSkinToolTip(ActiveCharacterSkinType);
			}

            SetTexture(buttonProperty.optionNumber,skin.activeLive2D ,own.characterStatus);

            // Entry-button text applies only to a living character that is the current entry; it
            // offers a change when the clicked skin differs from the equipped one, otherwise shows
            // it grayed as in use.
            if (own.characterStatus != CharacterStatus.DEAD && own.characterClass == LobbyResult.enterChar.characterClass) {
				if(own.activeCharacterSkinType != buttonProperty.optionNumber){
					Lobby_Panel<LobbyCharacterDetail>.Instance.Buttons.SetEntryButtonDetail("스킨 변경", blueColor,true,false,isSkinTooltip);
				}else {
					Lobby_Panel<LobbyCharacterDetail>.Instance.Buttons.SetEntryButtonDetail("출전중", LobbyCharacterDetailButtons.grayColor,false,false,isSkinTooltip);
				}
            } else {
				Lobby_Panel<LobbyCharacterDetail>.Instance.Buttons.SetActiveSkinTooltip(isSkinTooltip);
            }
        } else {
            // With the character owned, unowned default skins also reach the purchase popup,
            // unlike the branch above.
            purchaseSkinType = buttonProperty.optionNumber;
			PurchaseView purchaseView = Lobby_Panel<BigPopupControl>.inst.GetBigPopupInst<PurchaseView>();
			purchaseView.SetCharacterSkin(buttonProperty.optionNumber,OnPurchased);
			purchaseView.Open();
        }
    }

    private void OnPurchased(ProductApi.PurchaseResult res) {
        // A purchase counts only when the result and its purchase result are present; otherwise
        // nothing changes.
        if (res != null && res.purchaseResult != null)
		{
            // Both the highlight and the preview skin move to the bought skin before the detail
            // panel reloads the skin's character.
            cursorSkinType = ActiveCharacterSkinType = purchaseSkinType;
            PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("상품 구매 성공"));
            MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();
			CharacterSkinData skinData = GameDB.character.FindSkinData(ActiveCharacterSkinType);
			Lobby_Panel<LobbyCharacterDetail>.Instance.SetCharacterData (skinData.characterClass);
		}
    }

    /// <summary>
    /// Slot i shows skin i only when i is inside the list; with 2 skins, slots 0 and 1 are filled
    /// and slots 2 and 3 hidden, and a count of zero hides all four.
    /// </summary>
    private void SetBaseData(int listCount) {
        if (0 < listCount) {
            for (int i = 0; i < skinItemListcount; i++) {
                if (i < listCount) {
                    skinItemList[i].SetActive(true);
                    SetSkinItemList(skinItemList[i], i);
                } else {
                    skinItemList[i].SetActive(false);
                }
            }
        } else {
            for (int i = 0; i < skinItemListcount; i++) {
                skinItemList[i].SetActive(false);
            }
        }
    }

}
