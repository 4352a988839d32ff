/*
 * Renders one inventory slot. Awake binds the label, icon and selection marker and records the
 * icon frame's size. Init fills the name and amount text, swaps in the goods sprite and scales it
 * to fit that frame. Clicks go to the parent inventory view, which handles selection through
 * setSelected.
 */
using UnityEngine;
using BlackSurvival;
using BlackSurvival.Model;
using UnityEngine.Networking;
using UnityEngine.UI;
using BlackSurvival.UI;


public class CollectionInvenItem : MonoBehaviour
{
    private Vector2 localSize;

    UILabel name;
    UILabel expired;
    UISprite icon;
    UIAtlas atlasPotential;
    UIAtlas atlasItem;
    LobbyCollectionViewInven parentView;
    InvenGoods invenGoods;

    UISprite selectedSprite;

    ArchTweenButton tweenButton;

    private static Color unselectedColor = new Color32(100, 100, 100, 255);

    GameObject selected;


    void Awake()
    {
        selectedSprite = GetComponent<UISprite>();
        expired = GameUtil.Bind<UILabel>(transform, "ExpiredLabel");
        name = GameUtil.Bind<UILabel>(transform, "Name");
        icon = GameUtil.Bind<UISprite>(transform, "Icon");
        // Recorded before any sprite is swapped in, and used afterward as the box every icon is
        // fitted into.
        localSize = icon.localSize;

        tweenButton = GetComponent<ArchTweenButton>();

        selected = transform.Find("Selected").gameObject;
    }

    public void Init(LobbyCollectionViewInven parentView, InvenGoods invenGoods)
    {
        this.parentView = parentView;
        this.invenGoods = invenGoods;

        name.text = invenGoods.GetName();
        expired.text = invenGoods.GetAmountText();

        icon.atlas = invenGoods.GetSpriteAtlas();
        icon.spriteName = invenGoods.GetSpriteName();
        icon.MakePixelPerfect();
        // Scales by the longer side, then shrinks to 90%. A 100x100 box with a 200x100 sprite
        // gives ratio 0.5, so 100x50, then 90x45.
        var ratio = icon.localSize.x > icon.localSize.y ? (localSize.x / icon.localSize.x) : (localSize.y / icon.localSize.y);
        icon.SetDimensions(Mathf.FloorToInt(icon.localSize.x * ratio * 0.9f), Mathf.FloorToInt(icon.localSize.y * ratio * 0.9f));

        setSelected(false);
    }

    /// <summary>
    /// Editor context-menu action that re-binds the icon, runs the same fit and logs the unshrunk
    /// size and ratio.
    /// </summary>
    [ContextMenu("pixelPerfect")]
    public void pixelPerfect()
    {
        icon = GameUtil.Bind<UISprite>(transform, "Icon");
        icon.MakePixelPerfect();
        var ratio = icon.localSize.x > icon.localSize.y ? (localSize.x / icon.localSize.x) : (localSize.y / icon.localSize.y);

        ArchLogger.Debug("{0}, {1}, ratio: {2}", Mathf.FloorToInt(icon.localSize.x * ratio), Mathf.FloorToInt(icon.localSize.y * ratio), ratio);

        icon.SetDimensions(Mathf.FloorToInt(icon.localSize.x * ratio * 0.9f), Mathf.FloorToInt(icon.localSize.y * ratio * 0.9f));
    }

    public void onClick() {
        parentView.onClickItem(this);
    }

    public InvenGoods InvenGoods {
        get {
            return invenGoods;
        }
    }

    public void setSelected(bool selected) {
        // The marker is toggled only when its state actually changes. this.selected is the marker
        // object, while selected is the parameter.
        if (this.selected.activeSelf != selected) {
            this.selected.SetActive(selected);
        }
    }
}
