/*
 * Shows the lobby character roster as a scrolling grid of five-slot rows that can be filtered by
 * weapon-family tab. RequestData fetches the character list and the product catalog in parallel,
 * then SortCharacterList gathers promotions and orders the list. ShowCategory copies the matching
 * characters into filteredCharacterList, and UpdateView drives a UIWrapContent whose row callback
 * fills cards through RenderRow and RenderItem. OnEnable runs Init, which binds widgets once and
 * resets characterList to null, so tab changes do nothing until a characters request succeeds
 * again. Clicking a card closes the main menu and opens the character detail panel for that class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BlackSurvival.Model;
using Smash.SDK;
using Neptune.Http;
using BlackSurvival;
using Extensions;

/// <summary>
/// Character container view.
/// </summary>
public class CharacterContainerView : ContainerView 
{
	
	/// <summary>
	/// Turns a row index into that row's first character index and sets the row count. RenderRow
	/// walks the row group's actual slot count, so the two must agree or characters repeat or get
	/// skipped.
	/// </summary>
	private const int ITEM_COLUMN_COUNT = 5;//!< can't be changed it's Item's renderRow

    /// <summary>
    /// Frame color put on the card of the user's active character.
    /// </summary>
    private static readonly UnityEngine.Color32 SELECTION_BORDER_COLOR = new UnityEngine.Color32(60, 163, 230, 255);

	UIScrollView uiScrollView;

	UIWrapContent uiWrapContent;

	/// <summary>
	/// Full server list. It is null until a characters request succeeds, and Init sets it back to
	/// null on every enable.
	/// </summary>
	List<Character> characterList = null;

    /// <summary>
    /// The wrap content reads only this subset, which ShowCategory rebuilds on each tab change.
    /// </summary>
    private List<Character> filteredCharacterList = new List<Character>();

    //캐릭터 프로모션 데이터
    Dictionary<int, Promotion> promotionInfo = new Dictionary<int, Promotion>();

    /// <summary>
    /// Filled once in Init; maps each weapon family to its tab button.
    /// </summary>
    Dictionary<WeaponType, ArchTabButton> categoryIndexer = new Dictionary<WeaponType, ArchTabButton>();

    public CharacterContainerView() { }

    protected void OnEnable()
    {
        Init();
    }

	public override void ShowCategory(int weaponType) 
	{
        // 최초 1회 Parent실행을 경유해 서버 데이터를 받아온다.
        // 따라서 Tab 클릭이 되는 시점이면 characterList는 null이 될 수 없다
        if (characterList == null)
        {
            return;
        }

        // An undefined value falls back to the ALL tab. NONE is defined, so the recursion stops
        // after one call.
        if (!Enum.IsDefined(typeof(WeaponType), weaponType))
        {
            ShowCategory((int)WeaponType.NONE);
            return;
        }

        if (categoryIndexer.ContainsKey((WeaponType)weaponType))
        {
            // Pushing the button keeps the tab highlight in sync when ShowCategory is called from
            // code rather than from a click.
            categoryIndexer[((WeaponType)weaponType)].PushButton();
        }

        filteredCharacterList.Clear();
	    if (weaponType == (int)WeaponType.NONE) 
	    {
	        filteredCharacterList.AddRange(characterList);
	    }
	    else
	    {
	        for (int i = 0; i < characterList.Count; i++)
	        {
	            // A character matches when the tab's weapon type is among its class's main
	            // familiarities.
	            CharacterClassData charData = GameDB.character.Find(characterList[i].characterClass);
	            if (charData.FindMainFamiliarities().ContainsKey((WeaponType)weaponType))
	            {
	                filteredCharacterList.Add(characterList[i]);
	            }
	        }
	    }


	    // Stored in the inherited field so the base view knows which tab is current.
	    selectedCategory = weaponType;

	    UpdateView();
	}

	// 캐릭터 선택 Tab
	public void OnTabChange( ButtonProperty property )
	{
		ShowCategory( property.optionNumber );
	}

	// 각 캐릭터 Item 클릭 시
	public void OnClickItem( ButtonProperty buttonProperty ) 
	{
        var lobbyCharacterDetail = Lobby_Panel<LobbyCharacterDetail>.Instance;

        if( lobbyCharacterDetail == null )
        {
            ArchLogger.Error("[CharacterContainerView.OnClickItem] LobbyCharacterDetail is null");
            return;
        }

        Singleton<LobbyPanelManager>.inst.closePanel(Lobby_Panel<Lobby_MainMenu>.inst); //!< Main Menu를 닫는다.
        Lobby_Panel<Lobby_MainMenu>.inst.CloseContainers();//!< Lobby의 모든 Resource를 닫는다.

        // optionNumber carries the characterClass set in RenderItem. The detail panel opens only
        // once SetCharacterData calls back.
        LobbyCharacterDetail.inst.SetCharacterData(buttonProperty.optionNumber, true, () =>
        {
            LobbyCharacterDetail.inst.open();
        });
        SoundManager.Instance.PlaySoundVoice_Character(buttonProperty.optionNumber, SoundTotalSituation.SELECT);
	}


	#region private methods

	void Init() 
	{   
		
        // Binding is lazy, so repeated enables reuse the same widgets.
        if( uiScrollView == null )        
			uiScrollView = GameUtil.Bind<UIScrollView>( transform, "Table/WrapScrollView" );        

		if( uiWrapContent == null )
			uiWrapContent = GameUtil.Bind<UIWrapContent>( uiScrollView.transform, "WrapContent" );

        // The tabs are registered only on the first enable, because Dictionary.Add throws on a
        // repeated key.
        if (categoryIndexer.Count <= 0)
        {
            categoryIndexer.Add(WeaponType.NONE, GameUtil.Bind<ArchTabButton>(transform,"Tab/ALL"));

            categoryIndexer.Add(WeaponType.PUNCH, GameUtil.Bind<ArchTabButton>(transform, "Tab/PUNCH"));

            categoryIndexer.Add(WeaponType.BLUNT, GameUtil.Bind<ArchTabButton>(transform, "Tab/BLUNT"));

            categoryIndexer.Add(WeaponType.BLADE, GameUtil.Bind<ArchTabButton>(transform, "Tab/BLADE"));

            categoryIndexer.Add(WeaponType.STAB, GameUtil.Bind<ArchTabButton>(transform, "Tab/STAB"));
            
            categoryIndexer.Add(WeaponType.THROW, GameUtil.Bind<ArchTabButton>(transform, "Tab/THROW"));

            categoryIndexer.Add(WeaponType.GUN, GameUtil.Bind<ArchTabButton>(transform, "Tab/GUN"));
            
            categoryIndexer.Add(WeaponType.BOW, GameUtil.Bind<ArchTabButton>(transform, "Tab/BOW"));            
        }
		

		// Drops the previous list so ShowCategory ignores tabs until RequestData stores fresh
		// data.
		characterList = null;
	}

    protected override void RequestData(Action<bool> callback = null)
    {
        LobbyUIManager.inst.LoadingOn(this, 0.5f);
        // The two requests run through ArchAsync.Parallel, and each reports its own success
        // through cb.
        ArchAsync.Parallel(
          (cb) => {
              HttpRequest req = CharacterApi.characters();
              RequestDelegate.request<CharacterApi.CharactersResult>(req, (RequestDelegateError err, CharacterApi.CharactersResult res) =>
              {
                  if (err != null)
                  {
                      ArchLogger.Error(err.message);
                      cb(false);
                      return;
                  }
                  characterList = res.characters;
                  cb(true);
              });
          },
          (cb) => {
              // The product catalog is needed because SortCharacterList looks up promotions
              // through Lobby_Product_Manager.
              MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetAllProduct((ProductApi.ProductAllResult res)=>
              {
                  cb(res != null);
              });
          }
        )
        .Run((result) => { 
            LobbyUIManager.inst.LoadingOff(this);
            // Runs whatever the result was. It returns at once if the characters request failed
            // and characterList is still null.
            SortCharacterList();
            if (callback != null) callback(result); 
        });

    }

    void SortCharacterList()
    {
        if (characterList == null)
            return;

        //보유중이거나 트라이얼인 캐릭터만 모은다
        List<Character> ownableCharacters = characterList.FindAll(x=>x.characterPurchaseType==CharacterPurchaseType.SHOP ||
                                                            x.characterPurchaseType==CharacterPurchaseType.TRIAL);
        //보유 캐릭터 프로모션 정보 수집
        promotionInfo.Clear();
        // Only SHOP or TRIAL characters that have a gem product with an active promotion get an
        // entry. characterClass must be unique among them, since Dictionary.Add throws on a
        // duplicate.
        foreach (Character c in ownableCharacters)
        {
            Product p = GameDB.product.FindCharacter(c.characterClass, PurchaseMethod.GEM);
            if (p != null)
            {
                Promotion promotion = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetPromotion(p.productId);
                if(promotion != null)
                {
                    promotionInfo.Add(c.characterClass, promotion);
                }
            }
        }

        // The order is: capped purchase rank descending, promoted before unpromoted, higher grade,
        // more rank plays, then ascending characterClass as a final tiebreak so equal entries keep
        // a stable order.
        characterList.Sort(
            (Character x, Character y) => {
                // Purchase types above PURCHASED are capped to PURCHASED, so they rank together.
                int xPurchaseRank = Mathf.Min( (int)CharacterPurchaseType.PURCHASED,(int)x.characterPurchaseType );
                int yPurchaseRank = Mathf.Min( (int)CharacterPurchaseType.PURCHASED, (int)y.characterPurchaseType );
                // Comparing y to x gives descending order.
                int ret = yPurchaseRank.CompareTo( xPurchaseRank );
                // For bools true sorts above false, so y-before-x puts promoted characters first.
                ret = ret == 0 ? promotionInfo.ContainsKey(y.characterClass).CompareTo( promotionInfo.ContainsKey(x.characterClass) ) : ret;
                ret = ret == 0 ? y.characterGrade.CompareTo(x.characterGrade) : ret;
                ret = ret == 0 ? y.rankPlayCount.CompareTo(x.rankPlayCount) : ret;
                ret = ret == 0 ? x.characterClass.CompareTo(y.characterClass) : ret;
                return ret;
            }
        );
    }

    void UpdateView()
    {
		// 보여지는 아이템이 항상 5개이며 그 개수는 변경되지 않아야 하므로
		uiWrapContent.cullContent = false;
	
		// Rows are indexed zero and below, so the top row is index 0.
		uiWrapContent.maxIndex = 0;
	    // Rows run from 0 down to minIndex. For 12 characters, -(11)/5 = -2 gives three rows. For
	    // 0 characters, -(-1)/5 truncates to 0, so one row is shown with all slots hidden.
	    uiWrapContent.minIndex = -(filteredCharacterList.Count-1) / ITEM_COLUMN_COUNT;
        // realIndex is zero or negative. For example, realIndex -2 gives 2 * 5 = 10, so that row
        // starts at filtered character 10.
        uiWrapContent.onInitializeItem = delegate (GameObject go, int wrapIndex, int realIndex) { 
			Lobby250ItemGroup itemGroup = go.GetComponent<Lobby250ItemGroup>();

            if (itemGroup != null)
                RenderRow(itemGroup, (-realIndex) * ITEM_COLUMN_COUNT );
	    };

 
        // Re-lays out the row objects. Through UpdateItem this calls onInitializeItem, so each row
        // redraws from the new filtered list.
        uiWrapContent.SortAlphabetically();
        


        // Scrolls back to the top row after the content changes.
        uiScrollView.ResetPosition();
    }

    /// <summary>
    /// Fills slots left to right from characterIndex and hides any slot past the list's end. With
    /// 12 characters, the row starting at 10 shows two cards and hides three slots.
    /// </summary>
    private void RenderRow(Lobby250ItemGroup itemGroup, int characterIndex)
    {
        var items = itemGroup.GetItems();
        for (int i = 0; i < items.Length; ++i)
        {
            if (characterIndex >= 0 && filteredCharacterList.Count > characterIndex)
            {
                items[i].gameObject.SetActive(true);
                Character charInfo = filteredCharacterList[characterIndex];
                RenderItem(items[i], charInfo);
            }
            else
            {
                items[i].gameObject.SetActive(false);
            }
            ++characterIndex;
        }

        // Re-lays out the group after slots were shown or hidden.
        itemGroup.Reposition();
    }

    private void RenderItem(Lobby250Item item, Character character)
    {
        if (item == null || character == null)
            return;

        // character data 
        string name = character.CharData.Name;
        Texture2D texture = character.FullTexture;
        CharacterGrade grade = character.characterGrade;
        // Ownership is checked against Lobby_Product_Manager's owned list, not the purchase type.
        bool isOwned = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetOwnCharacters.Exists(x => x.characterClass == character.characterClass);
        bool isTrial = (character.characterPurchaseType == CharacterPurchaseType.TRIAL);

        // The card's crop rectangle depends on the active skin.
        Rect rect = GameDB.character.GetLobbyCharacterItmeRect(character.activeCharacterSkinType);


        // 캐릭터 정보 렌더
        item.CreateCharacterCard(
            name,
            texture,
            (int) grade,
            isOwned,
            isTrial,
            MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsActiveLive2D(character.activeCharacterSkinType),
            rect
        ).AddDeadMark(character.toNormalRemainSeconds);

        // 클릭 이벤트 설정
        item.SetOnClickEvent(
            OnClickItem,
            name,
            character.characterClass // 버튼Property에 characterClass(index)값 전달
        );

        // The discount tag appears only for characters that SortCharacterList recorded in
        // promotionInfo.
        if (promotionInfo.ContainsKey(character.characterClass))
        {
            item.AddTag(promotionInfo[character.characterClass].discountPercent);
        }

        // Matches on characterNum, not characterClass, to find the user's active character.
        if (LobbyResult.user.activeCharacterNum == character.characterNum)
        {
			item.AddColorFrame(SELECTION_BORDER_COLOR);
        }
    }
	#endregion private methods
}
