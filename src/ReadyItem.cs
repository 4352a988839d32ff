/*
 * Holds one supply slot's product, counts, price and selection, with each setter writing straight
 * to the slot's labels and toggle. Lobby_Ready_Duel fills it through the setters and then Init,
 * and its toggle handler calls SetUseItemCountBySelect to preview counts after one use. Stored
 * counts never change here, only label text and position, so deselecting restores them. As a
 * struct, edits must go through the array element: a copy shares the labels but keeps its own
 * counts and selection.
 */
using Hello.AssetBundles;
using UnityEngine;

public struct ReadyItem
{
		/// <summary>
		/// Local y of the owned-count label: the up value while a bonus count is shown, the down
		/// value when none is.
		/// </summary>
		private const int LABEL_COUNT_UP_POSITION_Y = 35;
		private const int LABEL_COUNT_DOWN_POSITION_Y = 5;

		private ProductConfigData readyItemProduct;
        private string productId;
		
		private UILabel lbReadyItemName;
	private UILabel lbReadyItemPrice;
	private UILabel lbReadyItemHaveCount;
	private UILabel lbReadyItemBonusCount;
		private UIToggle toggleReadyItem;

		private BlackSurvival.Model.PurchaseMethod readyItemBuyType;
		private BlackSurvival.Model.ReadyItemType readyItemType;
		private BlackSurvival.Model.Promotion readyItemPromotion;

		private string readyItemDesc;
		private float readyItemPrice;
		private int readyItemhaveCount;
		private int readyItemBonusCount;

		private bool isSelected;

		/// <summary>
		/// C# requires every struct field to be assigned before instance members are used, hence
		/// the defaults before Init, which then writes the price label from a zero price.
		/// </summary>
		public ReadyItem (Transform _transParent) {
		    this.lbReadyItemName = _transParent.FindChild("Label_Ready_Duel_ItemBox_Name").GetComponent<UILabel>();
		    this.lbReadyItemPrice = _transParent.FindChild("Label_Ready_Duel_ItemBox_Price").GetComponent<UILabel>();
		    this.lbReadyItemHaveCount = _transParent.FindChild("Label_Ready_Duel_ItemBox_HaveCount").GetComponent<UILabel>();
		    this.lbReadyItemBonusCount = _transParent.FindChild("Label_Ready_Duel_ItemBox_HaveCount_Bonus").GetComponent<UILabel>();
		    this.toggleReadyItem = _transParent.FindChild("Toggle_Ready_Duel_ItemBox").GetComponent<UIToggle>();

		    readyItemDesc = string.Empty;
		    this.readyItemBuyType = BlackSurvival.Model.PurchaseMethod.GOLD;
			readyItemProduct			= new ProductConfigData();
	        productId = string.Empty;
			readyItemType = BlackSurvival.Model.ReadyItemType.NONE;
		    readyItemPrice = 0;
		    readyItemhaveCount = 0;
		    readyItemBonusCount = 0;

		    this.isSelected = false;
		    this.readyItemPromotion = null;
				Init();
		}

		public void Init() {
		    IsSelectedReadyItem = false;
		    Readey_Item_Price = readyItemPrice;
		}

	    public string ProductId{
	        get { return productId; }
	        set { productId = value; }
	    }

		/// <summary>
		/// Also sets ProductId, which GetSelectedSupplyProductID collects, and the price: zero for
		/// a herbivore-league user, else the original price. A zero price makes
		/// SetUseItemCountBySelect leave the counts unchanged.
		/// </summary>
		public ProductConfigData Ready_Item_Product {
				get { return readyItemProduct; }
				set {
						readyItemProduct = value;
					    ProductId = value.productId;

					    if(BlackSurvival.Model.LeagueExtension.IsHerbivoreLeague(LobbyResult.user.league)){
						    Readey_Item_Price = 0;
					    }else{
						    Readey_Item_Price = value.originalPrice;
					    }
				}
		}

		public BlackSurvival.Model.ReadyItemType Ready_Item_Type {
				get { return readyItemType; }
				set { readyItemType = value; }
		}

        public BlackSurvival.Model.Promotion Ready_Item_Promotion {
            get { return readyItemPromotion; }
            set { readyItemPromotion = value; }
        }

	    public string Readey_Item_Name {
				set {
					lbReadyItemName.text = value;
				}
		}

		public UILabel Readey_Item_Name_UILabel {
				get { return lbReadyItemName; }
		}

		/// <summary>
		/// Zero shows the localized free text; other prices are truncated, e.g. 1500.9 shows 1500.
		/// </summary>
		public float Readey_Item_Price {
				get { return readyItemPrice; }
			set {
				readyItemPrice = value;
				if (readyItemPrice == 0) {
				    lbReadyItemPrice.text = LocalizationDB.Dynamic("무료");
				}
				else {
				    lbReadyItemPrice.text = ((int) readyItemPrice).ToString();
				}
			}
		}
		
		public BlackSurvival.Model.PurchaseMethod Ready_Item_Buy_Type {
				get { return readyItemBuyType; }
				set { readyItemBuyType = value; }
		}

		/// <summary>
		/// Zero clears the label. Its y then follows the current bonus count: bonus 0 puts it at
		/// the down position, any other value at the up position.
		/// </summary>
		public int Ready_Item_Have_Count {
				get { return readyItemhaveCount; }
			set {
				readyItemhaveCount = value;
				if (readyItemhaveCount == 0) {
				    lbReadyItemHaveCount.text = string.Empty;
				}
				else {
				    lbReadyItemHaveCount.text = LocalizationDB.StringFormat("보유 {0}", readyItemhaveCount);
				}

			    if (Ready_Item_Bonus_Count == 0) {
			        lbReadyItemHaveCount.transform.localPosition = new Vector2(lbReadyItemHaveCount.transform.localPosition.x,LABEL_COUNT_DOWN_POSITION_Y);
			    }
			    else {
			        lbReadyItemHaveCount.transform.localPosition = new Vector2(lbReadyItemHaveCount.transform.localPosition.x,LABEL_COUNT_UP_POSITION_Y);
				}
			}
		}

		/// <summary>
		/// Only the bonus label's text changes; the owned label moves only when the owned count is
		/// set or a use is previewed.
		/// </summary>
		public int Ready_Item_Bonus_Count {
				get { return readyItemBonusCount; }
			set {
				readyItemBonusCount = value;
				if (readyItemBonusCount == 0) {
				    lbReadyItemBonusCount.text = string.Empty;
				}
				else {
				    lbReadyItemBonusCount.text = LocalizationDB.StringFormat("보너스 {0}", readyItemBonusCount);
				}
			}
		}

		public bool IsSelectedReadyItem {
				get { return isSelected; }
			set {
				isSelected = value;
				toggleReadyItem.value = value;
			}
		}

		public string Ready_Item_Desc {
				get { return readyItemDesc; }
				set { readyItemDesc = value; }
		}

	    /// <summary>
	    /// True when either count is positive; 0 owned with 2 bonus still counts as stock.
	    /// </summary>
	    public bool IsRemainItemCount () {
	        if (Ready_Item_Bonus_Count > 0 || Ready_Item_Have_Count > 0) {
	            return true;
	        }

	        return false;
	    }
		
		/// <summary>
		/// Selected paid items preview one use, bonus first: bonus 3 shows 2 with the owned label
		/// up; bonus 1 clears the bonus label and drops the owned label down; with no bonus, owned
		/// 5 shows 4 and owned 1 clears the owned label. Free items and deselection rewrite both
		/// labels from the stored counts.
		/// </summary>
		public void SetUseItemCountBySelect() {
		    if(IsSelectedReadyItem)
		    {
				if (Readey_Item_Price == 0) {
					Debug.Log("[Ready Duel]선택 아이템은 무료 = "+ Ready_Item_Product.productId );
					Ready_Item_Have_Count = readyItemhaveCount;
				    Ready_Item_Bonus_Count = readyItemBonusCount;
				    return;
				}
				
				
			    int count = readyItemBonusCount;
			    
			    //선택된 경우 보너스카운트 먼저차감 +
			    //보너스 카운트가 이미 0이면 보유카운트 차감
			    if (Ready_Item_Bonus_Count > 0)
			    {
				    count = Ready_Item_Bonus_Count - 1;
				    if(count == 0)
				    {
					    lbReadyItemBonusCount.text = string.Empty;
						lbReadyItemHaveCount.transform.localPosition = new Vector2(lbReadyItemHaveCount.transform.localPosition.x,LABEL_COUNT_DOWN_POSITION_Y);
				    }else{
					    lbReadyItemBonusCount.text = LocalizationDB.StringFormat("보너스 {0}", count);
						lbReadyItemHaveCount.transform.localPosition = new Vector2(lbReadyItemHaveCount.transform.localPosition.x,LABEL_COUNT_UP_POSITION_Y);
					    
				    }
			    }
			    else
			    {
				    count = readyItemhaveCount-1;

				    if (count == 0) {
					    lbReadyItemHaveCount.text = string.Empty;
					   }else{
					    lbReadyItemHaveCount.text = LocalizationDB.StringFormat("보유 {0}", count);
				    }
			    }
		    }
		    else
		    {
			    Ready_Item_Have_Count = readyItemhaveCount;
			    Ready_Item_Bonus_Count = readyItemBonusCount;
		    }
		}
}
