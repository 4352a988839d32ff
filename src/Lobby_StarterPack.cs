/*
 * Builds the starter-pack display from a ProductConfigPack and opens its purchase popup. init must
 * run before the button is pressed. It binds the button to BuyStarterPack, rebuilds both grids and
 * sets the labels. It also stores pack, packListText and purchaseMethod, which BuyStarterPack
 * later reads.
 */
using UnityEngine;
using System;
using System.Text;
using BlackSurvival.Model;

/// <summary>
/// 스타터패키지를 보여주고 구입하는 클래스
/// </summary>
/// 
public class Lobby_StarterPack : MonoBehaviour
{
    public UIGrid itemGrid;
    public UIGrid plusGrid;
    public UILabel button_price;
    public UIButton button;
    public UILabel sub_label;

    /// <summary>
    /// 스타터팩 데이터
    /// </summary>
    private ProductConfigPack pack;
    /// <summary>
    /// 구입 팝업에 들어갈 설명
    /// </summary>
    private StringBuilder packListText;
    /// <summary>
    /// 구입 방법
    /// </summary>
    private PurchaseMethod purchaseMethod;


    public void init(ProductConfigPack product, GameObject item, GameObject plusMark)
    {

        // The method is reset and the click binding is replaced before the empty check, so an
        // empty product still leaves a bound button with method NONE while pack and packListText
        // keep their previous values.
        this.purchaseMethod = PurchaseMethod.NONE;
        EventDelegate.Set(button.onClick, BuyStarterPack);
        //우선 이전 결과를 완전히 비워줌
        if (itemGrid.GetChildList().Count > 0)
        {
            // Old children are removed first so that repeated init calls do not stack items or
            // plus marks.
            NGUITools.DestroyChildren(itemGrid.transform);
        }

        if (plusGrid.GetChildList().Count > 0) {
            NGUITools.DestroyChildren(plusGrid.transform);
        }
       
        if (product == null || product.products == null || product.products.Count <= 0) {
            return;
        }
        packListText = new StringBuilder();
        pack = product;
        //구입방법
        this.purchaseMethod = product.purchaseMethod;
        //시작
        for (int cnt = 0; cnt < product.products.Count; cnt++) {
            // Each product id is looked up in GameDB. Each item's init returns a line of text for
            // the popup, and a line break goes before every line after the first; 3 products give
            // 3 lines joined by 2 breaks.
            ProductConfigData configData = GameDB.product.Find(product.products[cnt]);
            StarterPackItem productItem = NGUITools.AddChild(itemGrid.gameObject, item).GetComponent<StarterPackItem>();
            if (cnt > 0) {
                packListText.AppendLine();
            }
            packListText.Append(productItem.init(configData.productId, configData.originalAmount.ToString(), configData.productType));
        }
        itemGrid.Reposition();
        //결과가 1개 이하이면 plus 표시를 제작하지 않음.
        if ((product.products.Count - 1) > 0) {
            for (int cnt = 0; cnt < product.products.Count - 1; cnt++) {
                NGUITools.AddChild(plusGrid.gameObject, plusMark);
            }
            plusGrid.Reposition();
        }
       
        // GetCountName supplies a format string that receives the raw originalPrice; the IAP case
        // below overwrites it with the store-localized price.
        button_price.text = string.Format(product.purchaseMethod.GetCountName(), product.originalPrice);
       
        //구입 방법이 IAP이면 현지화 된 가격으로 표시함.
        if(product.purchaseMethod == PurchaseMethod.IAP)
        {
            button_price.text = string.Format(product.purchaseMethod.GetCountName(), Lobby_InAppPurchase.Instance.GetLocalizedPrice(product.productId, (int)product.originalPrice));
        }

        sub_label.text = LocalizationDB.StringFormat("단한번만주어지는할인찬스!", (56 + 1));
    }

    public void BuyStarterPack()
    {
        // The popup always shows GetLocalizedPrice, whatever the purchase method. On confirm,
        // PurchaseItem is attempted; if it returns false, an alert appears whose callback calls
        // InitPurchaseItem.
        PopUpControl.inst.PurcharseSpritePopup(LocalizationDB.Dynamic("스타터팩"), packListText.ToString(), LocalizationDB.Dynamic("주의: 이 상품은 환불할 수 없습니다\\n구매하시겠습니까?"), Lobby_InAppPurchase.Instance.GetLocalizedPrice(pack.productId, (int)pack.originalPrice), purchaseMethod, "Lobby_Shop_Startpack_Icon",delegate() { 


            if(!Lobby_InAppPurchase.Instance.PurchaseItem(pack.productId))
            {
                PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("상품정보를 찾을 수 없습니다."),delegate{
                
                    Lobby_InAppPurchase.inst.InitPurchaseItem();
                });
            }
        });
    }

}
