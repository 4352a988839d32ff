/*
 * Builds the shop's skin grid from the shared skin catalog. The catalog is sorted in place,
 * default skins are dropped, and the owned copy of a skin replaces the catalog entry when one
 * exists. When the toggle is on, only unowned skins are kept. Skins are split into rows of four,
 * and the wrap content fills each row through its item callback. InitConnectObject must run before
 * any refresh, toggle click or disable, because those paths use the components it finds.
 */
using BlackSurvival.Model;
using System.Collections.Generic;
using UnityEngine;


public class Lobby_Tab_Shop_Skin : MonoBehaviour
{
    private static Lobby_Tab_Shop_Skin instance;
    public static Lobby_Tab_Shop_Skin Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    private UIWrapContent wrapContent;
    private UIScrollView scrollView;
    private UIToggle toggleNoneHaveSkin;
   
    public void InitConnectObject()
    {
        this.wrapContent = transform.FindChild("Scroll_Shop_Skin/WrapContent").GetComponent<UIWrapContent>();

        toggleNoneHaveSkin = transform.FindChild("Label_Shop_NoneHave_Skin/Collider").GetComponent<UIToggle>();
        scrollView = transform.FindChild("Scroll_Shop_Skin").GetComponent<UIScrollView>();
    }

    public void RefeshTotalUIDataInThisPanel()
    {
        // An empty character list only triggers a request here; the skin list below is still built
        // from whatever catalog is loaded now.
        if (LobbyResult.charList == null || LobbyResult.charList.Count <= 0)
        {
            Lobby_Request_Manager.inst.UpdateCharacters();
        }

        this.MakeShopSkinList(toggleNoneHaveSkin.value);
    }

    public void OnDisable()
    {
        disposeRf();
    }

    /// <summary>
    /// Calls disposeRf on every ShopSkinTable under the wrap content, so each child is expected to
    /// carry that component.
    /// </summary>
    private void disposeRf()
    {
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            ShopSkinTable table = wrapContent.transform.GetChild(i).GetComponent<ShopSkinTable>();
            table.disposeRf();
        }
    }

    private void MakeShopSkinList(bool onlyNoHave)
    {
        // Releases the tables' current contents before they are refilled for the new list.
        disposeRf();

        List<CharacterSkin> skinList = new List<CharacterSkin>();

        // 로딩전
        if (LobbyResult.skinList == null)
        {
            wrapContent.gameObject.SetActive(false);
            return;
        }

        // Sorts the shared catalog itself, not a copy.
        LobbyResult.skinList.Sort(SkinCompare);

        List<CharacterSkin> ownList = Lobby_Product_Manager.inst.GetOwnSkins;
        for (int i = 0; i < LobbyResult.skinList.Count; i++)
        {
            if (GameDB.character.IsDefaultSkin(LobbyResult.skinList[i].characterSkinType))
                continue;

            // Matches on skin type, so an owned skin is shown through its owned instance rather
            // than the catalog entry.
            CharacterSkin skin = ownList.Find(data => data.characterSkinType == LobbyResult.skinList[i].characterSkinType);
            if (onlyNoHave)
            {
                if (skin == null)
                    skinList.Add(LobbyResult.skinList[i]);
            }
            else
            {
                if (skin == null)
                    skinList.Add(LobbyResult.skinList[i]);
                else
                    skinList.Add(skin);
            }
        }

        if (skinList.Count <= 0)
            wrapContent.gameObject.SetActive(false);
        else
            wrapContent.gameObject.SetActive(true);

        // Rows use non-positive indices, and the row count is the skin count divided by four,
        // rounded up. With 10 skins that is 3 rows, so the range runs from -2 to 0. With no skins
        // the range stays at 0.
        wrapContent.minIndex = -Mathf.Max(0, Mathf.CeilToInt(skinList.Count * 0.25f) - 1);
        wrapContent.maxIndex = 0;
        wrapContent.onInitializeItem = (go, wrapIndex, realIndex) =>
        {
            // Hides any wrap item whose row lies past the last filled row.
            if (-realIndex >= Mathf.CeilToInt(skinList.Count * 0.25f))
            {
                go.gameObject.SetActive(false);
                return;
            }

            List<CharacterSkin> list = new List<CharacterSkin>();
            // Row r = -realIndex takes skins 4r to 4r+3. With 10 skins, row 2 gets only skins 8
            // and 9.
            for (int i = -realIndex * 4; i < (-realIndex + 1) * 4; i++)
            {
                if (i >= skinList.Count)
                    continue;

                if (skinList != null && skinList.Count > i && i >= 0)
                    list.Add(skinList[i]);
            }
            go.GetComponent<ShopSkinTable>().Init(list);

            if (!go.activeSelf)
                go.gameObject.SetActive(true);
        };
        wrapContent.SortAlphabetically();
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Puts default skins last. Other skins are ordered new products first, then those with a
    /// promotion, then by skin type from high to low.
    /// </summary>
    private int SkinCompare(CharacterSkin x, CharacterSkin y)
    {
        if (GameDB.character.IsDefaultSkin(x.characterSkinType))
            return GameDB.character.IsDefaultSkin(y.characterSkinType) ? 0 : 1;

        if (GameDB.character.IsDefaultSkin(y.characterSkinType))
            return -1;

        int order = 0;

        order = Lobby_Product_Manager.inst.IsNewProduct(GameDB.product.FindCharacterSkin(y.characterSkinType).productId).CompareTo(
            Lobby_Product_Manager.inst.IsNewProduct(GameDB.product.FindCharacterSkin(x.characterSkinType).productId));

        if (order == 0)
            order = Lobby_Product_Manager.inst.IsExistPromotion(GameDB.product.FindCharacterSkin(y.characterSkinType).productId).CompareTo(
                Lobby_Product_Manager.inst.IsExistPromotion(GameDB.product.FindCharacterSkin(x.characterSkinType).productId));

        if (order == 0)
            order = y.characterSkinType.CompareTo(x.characterSkinType);

        return order;
    }

    #region Click Functions

    public void OnClickNoneHaveSkinToggle()
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        this.MakeShopSkinList(toggleNoneHaveSkin.value);
    }

    public void OnClickShopSkin(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

        // Only a last name segment of "Close" is handled; any other button just plays the click
        // sound.
        switch (_gameObj.name.GetLastIndexString())
        {
            case "Close":
                LayerControl.Instance.CloseLastPanel();
                break;
        }
    }
    #endregion
}
