/*
 * Shows the inventory as a grid of item slots with a detail panel. RequestData fetches the
 * inventory, stores it in Lobby_Product_Manager and rebuilds the grid through setInven. setInven
 * also reruns while the view is enabled whenever the manager raises OnUpdateInven. setInven
 * creates a CollectionInvenItem for each showable, unexpired entry and selects the first one.
 * setSelect keeps exactly one item highlighted and fills the detail labels.
 */
using UnityEngine;
using BlackSurvival;
using BlackSurvival.Model;
using UnityEngine.Networking;
using System;

public class LobbyCollectionViewInven : LobbyCollectionView {

    private Transform gridParent;
    private CollectionInvenItem preSelectedItem;
    private UISprite icon;
    private Vector2 iconOriginalSize;
    private UILabel type;
    private UILabel name;
    private UILabel desc;
    private UILabel amount;
    private UIGrid grid;

    protected override void RequestData(Action<bool> responsedCallback)
    {
        // The loading overlay is turned off in the callback on both the error and success paths.
        LobbyUIManager.inst.LoadingOn(null, 0.5f);

        RequestDelegate.request<InvenApi.InvenResult>(
            InvenApi.Inven(),
            (RequestDelegateError err, InvenApi.InvenResult res) =>
            {
                LobbyUIManager.inst.LoadingOff(null);
                if (err != null)
                {
                    ArchLogger.Error(err.message);
                    responsedCallback(false);
                    return;
                }

                // The inventory is stored first because setInven reads from the manager, not from
                // res.
                Lobby_Product_Manager.inst.ReplaceInven(res.invenGoodsList);

                setInven();
                responsedCallback(true);
            }
        );
    }

    
    void Awake() {
        gridParent = GameUtil.Bind<Transform>(transform, "ItemList/Inventory/Grid");
        icon = GameUtil.Bind<UISprite>(transform, "ItemDesc/icon");
        // Original icon size, used as the box selected icons are fitted into.
        iconOriginalSize = icon.localSize;
        type = GameUtil.Bind<UILabel>(transform, "ItemDesc/type");
        name = GameUtil.Bind<UILabel>(transform, "ItemDesc/name");
        desc = GameUtil.Bind<UILabel>(transform, "ItemDesc/desc");
        amount = GameUtil.Bind<UILabel>(transform, "ItemDesc/amount");
        grid = GameUtil.Bind<UIGrid>(transform, "ItemList/Inventory/Grid");
        
        // Starts with the empty-bag detail until an inventory is loaded.
        setSelect(null);
    }


    CollectionInvenItem addInvenItem(InvenGoods invenGoods)
    {
        // Loads the prefab and parents the new instance under the grid with unit scale at the
        // origin, so UIGrid can place it.
        GameObject itemObject = Instantiate<GameObject>(Resources.Load<GameObject>("PoolPrefab/LobbyPrefab/InvenItem"));
        itemObject.transform.SetParent(gridParent.transform);
        itemObject.transform.localScale = Vector3.one;
        itemObject.transform.localPosition = Vector3.zero;

        CollectionInvenItem item = itemObject.GetComponent<CollectionInvenItem>();
        item.Init(this, invenGoods);

        return item;
    }

    void OnEnable()
    {
        if (Lobby_Product_Manager.inst != null)
        {
            // Subscribed here and removed in OnDisable, so only an enabled view rebuilds on
            // inventory updates.
            Lobby_Product_Manager.inst.OnUpdateInven += setInven;
        }
    }
    void OnDisable() {
        if (Lobby_Product_Manager.inst != null) {
            Lobby_Product_Manager.inst.OnUpdateInven -= setInven;
        }
        if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
            MonoBehaviourInstance<BackKeyControl>.inst.ClearReurnAction();
        }
    }
    public void OnClickBack() {
        if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
            MonoBehaviourInstance<BackKeyControl>.inst.ClearReurnAction();
        }
    }

    public void onClickItem(CollectionInvenItem item)
    {
        setSelect(item);
    }

    public void setInven() {
        NGUITools.DestroyChildren(gridParent);
        // The old items were just destroyed, so the selection reference is dropped before
        // rebuilding.
        preSelectedItem = null;
        foreach (InvenGoods invenGoods in Lobby_Product_Manager.inst.GetInvenGoodsList()) {

            if (invenGoods.isExpired())
                continue;
            
            // 휴잼리그 챙피치기 and맴버가 아닐시 이비상도벨 아이템안보여주기(예외처리)
            if (invenGoods.goodsType == GoodsType.BOOSTER || invenGoods.goodsType == GoodsType.BOOSTER_DURATION  )
            {
                // Booster entries with the RANKPOINT subtype are hidden unless the user's league
                // is the herbivore league.
                if (!LobbyResult.user.league.IsHerbivoreLeague())
                {
                    if(invenGoods.subType == BoosterType.RANKPOINT.ToString())
                    {
                        continue;
                    }
                }
            }

            if (invenGoods.isShowedInInven()) {
                var item = addInvenItem(invenGoods);
                // The first shown item becomes the selection.
                if (preSelectedItem == null) {
                    setSelect(item);
                }
            }
        }
        // With no item shown, the detail shows the empty-bag message.
        if (preSelectedItem == null) {
            setSelect(null);
        }
        grid.Reposition();
    }
    /// <summary>
    /// 사이즈 조절이 안될 경우. 적당한 사이즈 구해줌.
    /// </summary>
    [ContextMenu("pixelPerfect")]
    public void pixelPerfect() {
        // Fits the current sprite into the original box without MakePixelPerfect, and without the
        // 0.9 shrink that the slots use.
        var ratio = icon.localSize.x > icon.localSize.y ? (iconOriginalSize.x / icon.localSize.x) : (iconOriginalSize.y / icon.localSize.y);
        icon.SetDimensions(Mathf.FloorToInt(icon.localSize.x * ratio), Mathf.FloorToInt(icon.localSize.y * ratio));
    }

    private void setSelect(CollectionInvenItem item)
    {
        if (item == null)
        {
            preSelectedItem = null;

            icon.spriteName = string.Empty;
            name.text = LocalizationDB.Dynamic("가방이 비어있습니다.");
            type.text = string.Empty;
            desc.text = string.Empty;
            amount.text = string.Empty;
            return;
        }

        // Clicking the item that is already selected changes nothing.
        if (preSelectedItem != null && preSelectedItem == item)
            return;

        if (preSelectedItem != null)
        {
            preSelectedItem.setSelected (false);
        }
        preSelectedItem = item;
        preSelectedItem.setSelected(true);

        icon.atlas = item.InvenGoods.GetSpriteAtlas();
        icon.spriteName = item.InvenGoods.GetSpriteName();
        icon.MakePixelPerfect();
        // Uses the same longer-side fit as the slots, but without the 90% shrink.
        var ratio = icon.localSize.x > icon.localSize.y ? (iconOriginalSize.x / icon.localSize.x) : (iconOriginalSize.y / icon.localSize.y);
        icon.SetDimensions(Mathf.FloorToInt(icon.localSize.x * ratio), Mathf.FloorToInt(icon.localSize.y * ratio));

        name.text = item.InvenGoods.GetName();
        desc.text = item.InvenGoods.GetDesc();
        type.text = item.InvenGoods.goodsType.GetName();

        // 만료일 표시를 하지 않는 아이템들
        if (item.InvenGoods.goodsType.GetAmountType() == AmountType.COUNT)
        {
            // Count-type goods show their amount text instead of an expiry.
            amount.text = item.InvenGoods.GetAmountText();
        }
        else
        {
            DateTime expiredDtm = item.InvenGoods.expireDtm;
            // Formats as year-month-day hour:minute, with two-digit month, day, hour and minute.
            string dateString = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", expiredDtm.Year, expiredDtm.Month, expiredDtm.Day, expiredDtm.Hour, expiredDtm.Minute);
            amount.text = string.Format("{0}: {1}", LocalizationDB.Dynamic("만료일"),dateString);
        }
    }

}
