/*
 * Drives the buttons of a lobby character-detail panel: skill icons, arrows that step through a
 * character list, an entry button, purchase and free-trial prices, grade stars, promotion progress
 * and an ad-revival button. SetButtonInfomation must run first, because it stores the selected
 * class and the character list that nearly every other method reads. It then calls SetEntryButton,
 * which picks the entry state and, through SetClassContainer, decides whether the purchase, class
 * or free-trial container shows. Clicks arrive through OnClickButton, keyed on the button's
 * optionText, and mostly open popups whose Yes callbacks send server requests. Success handlers
 * write the returned character into LobbyResult, refresh the shared lobby UI and rebuild the
 * detail panel. recoverProductStatus is shared state: it is set during entry setup or by the Ads
 * click, then read by the recovery popup and by RecoverCharacter, so that order matters.
 */
using UnityEngine;
using System.Collections.Generic;
using BlackSurvival;
using BlackSurvival.Model;
using System.Text;
using System;

public class LobbyCharacterDetailButtons : MonoBehaviour
{
    #region UI

    private UILabel promotionDesc;
    private UILabel confidencePercent;
    private UILabel injectionCount;
    private GameObject iconInjection;
    private GameObject skinTooltip;
    private GameObject ArrowLeft;
    private GameObject ArrowRight;
    /// <summary>
    /// These three containers are public and must be assigned before Awake runs, because Awake
    /// looks up price labels, the slider, stars and the promotion widgets under them. Every private
    /// widget field is instead found by child path in Awake.
    /// </summary>
    public GameObject classContainer;
    public GameObject purchaseContainer;
    public GameObject freeTrialContainer;
    private GameObject recoverContainer;
    private GameObject freeTrialMark;
    private UISprite[] skillAbility;
    private UISprite spriteEntry;
    private ArchTweenButton spriteButton;
    private BoxCollider2D colliderEntry;
    private BoxCollider2D colliderPromotion;
    private UILabel labelEntry;
    private UISlider sliderSuccess;
    private UILabel labelGoldPrice;
    private UILabel labelGemPrice;
    private UILabel labelFreeTrialGoldPrice;
    private UILabel labelFreeTrialGemPrice;
    private UILabel labelPurchase;
    private UITable gradeContainer;
    private UISprite spritePromotion;
    private GameObject adsButton;
    private UILabel labelAdsCount;

    #endregion

    #region Const

    /// @brief 블루 색상
    public const string blueColor   = "#3CA3E6FF";

	/// @brief 회색 색상
    public const string grayColor   = "#949494FF";

	/// @brief 그린 색상
    public const string greenColor  = "#42BDA2FF";

	/// @brief 오렌지 색상
    public const string orangeColor = "#F79444FF";

	/// @brief 붉은 색상
    public const string redColor    = "#FF0000FF";

    #endregion

    #region Variable

    /// <summary>
    /// Holds the untranslated key last passed to SetEntryButtonDetail. OnclickEntry switches on
    /// this key, not on the localized label, so the keys set in SetEntryButton and the cases in
    /// that switch must stay identical.
    /// </summary>
    private string entryFlag = string.Empty;
    /// <summary>
    /// Used both as a key into GameDB.character and to match Character.characterClass. In several
    /// lookups it is also compared with the class data's characterNum, so the code treats the two
    /// as the same number.
    /// </summary>
    private int selectedCharacterClass = 0;
    /// <summary>
    /// The caller's list is stored by reference. Its order defines arrow navigation, and the
    /// methods that look the selected character up in it (SetEntryButton, SetSuccessPercent,
    /// SetGrade, Promotion) expect the selected class to be present.
    /// </summary>
    private List<Character> characterList;
    /// <summary>
    /// OnClickVoice picks one of these six situations at random for a sample line.
    /// </summary>
    private static readonly SoundTotalSituation[] voiceGroup = new SoundTotalSituation[]
    {
        SoundTotalSituation.ABILLITY,
        SoundTotalSituation.LOSE,
        SoundTotalSituation.MEET,
        SoundTotalSituation.SELECT,
        SoundTotalSituation.START,
        SoundTotalSituation.WIN
    };

    #endregion

    private DateTime freeReviveExpirationTime;

    /// <summary>
    /// The field below starts as None, its default. While it is None, neither OnClickRecover nor
    /// RecoverCharacter does anything, because their switches have no None case.
    /// </summary>
    private enum RecoverProductStatus
    {
        None = 0,
        Revival_Gold,
        Revival_Free,
        Revival_Free_Ad,
    }
    private RecoverProductStatus recoverProductStatus;

    #region Initialize

    /// <summary>
    /// Each binding resolves a child by path. Renaming or moving a child in the prefab makes that
    /// lookup fail, and the Transform.Find(...).gameObject calls then throw a
    /// NullReferenceException.
    /// </summary>
    void Awake()
    {
        // Only two skill slots exist. SetButtonInfomation fills them by the index of the class's
        // skill data.
        skillAbility = new UISprite[2];
        skillAbility[0] = GameUtil.Bind<UISprite>(transform, "SkillFirst");
        skillAbility[1] = GameUtil.Bind<UISprite>(transform, "SkillSecond");

        spriteEntry = GameUtil.Bind<UISprite>(transform, "Entry");
        spriteButton = spriteEntry.GetComponent<ArchTweenButton>();
        colliderEntry = GameUtil.Bind<BoxCollider2D>(transform, "Entry");

        labelEntry = GameUtil.Bind<UILabel>(transform, "Entry/Label");
        ArrowLeft = transform.Find("ArrowLeft").gameObject;
        ArrowRight = transform.Find("ArrowRight").gameObject;

        recoverContainer = transform.Find("Entry/RevivalContainer").gameObject;
        freeTrialMark = transform.Find("FreeTrial").gameObject;

        sliderSuccess = GameUtil.Bind<UISlider>(classContainer.transform, "Slider");
        labelGoldPrice = GameUtil.Bind<UILabel>(purchaseContainer.transform, "PurchaseGold/Label");
        labelGemPrice = GameUtil.Bind<UILabel>(purchaseContainer.transform, "PurchaseDiamond/Label");
        labelFreeTrialGoldPrice = GameUtil.Bind<UILabel>(freeTrialContainer.transform, "PurchaseGold/Label");
        labelFreeTrialGemPrice = GameUtil.Bind<UILabel>(freeTrialContainer.transform, "PurchaseDiamond/Label");

        gradeContainer = GameUtil.Bind<UITable>(classContainer.transform, "StarContainer");
        promotionDesc = GameUtil.Bind<UILabel>(classContainer.transform, "Promotion/Desc");
        confidencePercent = GameUtil.Bind<UILabel>(classContainer.transform, "ConfidencePercent");
        spritePromotion = GameUtil.Bind<UISprite>(classContainer.transform, "Promotion");
        colliderPromotion = GameUtil.Bind<BoxCollider2D>(classContainer.transform, "Promotion");

        iconInjection = classContainer.transform.Find("Promotion/Icon").gameObject;
        injectionCount = GameUtil.Bind<UILabel>(classContainer.transform, "Promotion/Icon/Count");

        skinTooltip = transform.Find("SkinInfomation").gameObject;
        labelPurchase = GameUtil.Bind<UILabel>(purchaseContainer.transform, "Label");
        adsButton = transform.Find("Ads").gameObject;
        labelAdsCount = GameUtil.Bind<UILabel>(transform, "Ads/RevivalContainer/LabelPrice");
    }

    /// <summary>
    /// Refreshes the promotion button whenever the inventory updates, so the injection-ticket count
    /// stays current. If the manager instance does not exist yet at enable time, no subscription is
    /// made until the next enable.
    /// </summary>
    void OnEnable()
    {
        if (Lobby_Product_Manager.inst != null)
        {
            Lobby_Product_Manager.inst.OnUpdateInven += SetPromotionButton;
        }
    }

    /// <summary>
    /// Removes the handler added in OnEnable, so a disabled panel is not updated by inventory
    /// events.
    /// </summary>
    void OnDisable()
    {
        if (Lobby_Product_Manager.inst != null)
        {
            Lobby_Product_Manager.inst.OnUpdateInven -= SetPromotionButton;
        }
    }

    /// @brief 캐릭터 등급을 설정하는 메서드
    public void SetButtonInfomation(int selectedCharacterClass, List<Character> characterList)
    {
        CharacterClassData selectedCharacterClassData = GameDB.character.Find(selectedCharacterClass);
        List<SkillData> skilldata = selectedCharacterClassData.FindSkillData();

        // Skill i of the class data gets icon slot i: the first skill goes to "SkillFirst" and the
        // second to "SkillSecond".
        for (int i = 0; i < skilldata.Count; i++)
        {
            skillAbility[i].spriteName = skilldata[i].GetIconSprite();
            skilldata[i].GetDesc();
        }

        // Both fields are stored before ApplyArrow and SetEntryButton run, because those calls
        // read them.
        this.selectedCharacterClass = selectedCharacterClass;
        this.characterList = characterList;
        ApplyArrow();
        SetEntryButton(selectedCharacterClass);

        // Prefills the purchase prompt with the name of the class's default skin.
        labelPurchase.text = Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(을)를 구매하시겠습니까?", LocalizationDB.CharacterSkinName(selectedCharacterClassData.defaultSkinCode)));
    }

    #endregion

    #region Listener
    /// @brief 각종 버튼 입력시 처리되는 메서드
    /// @param property 입력한 버튼의 속성
    public void OnClickButton(ButtonProperty property)
    {
        // Dispatches on the clicked button's optionText string. Only the arrow cases also use
        // optionNumber, as the step to move through the list.
        switch (property.optionText)
        {
            case "SkillFirst":
            case "SkillSecond": Lobby_Panel<LobbyCharacterDetail>.inst.ShowSkillTooltip(property.optionText); break;
            case "SkinInfomation": Lobby_Panel<LobbyCharacterDetail>.inst.ShowSkinTooltip(); break;
            case "Voice": OnClickVoice(); break;
            case "ArrowLeft":
            case "ArrowRight": OnClickArrow(property.optionNumber); break;
            case "BackPage": OnclickBackPage(); break;
            case "Diary": OnClickDiary(); break;
            case "Ability": OnclickAbility(); break;
            case "Entry": OnclickEntry(); break;
            case "Ads":
                // The Ads button forces the ad status before the popup opens, replacing whatever
                // SetRecoverProductStatus chose.
                recoverProductStatus = RecoverProductStatus.Revival_Free_Ad;
                OnClickRecover();
                break;
            case "PurchaseGold": OnClickPurchaseGold(); break;
            case "PurchaseDiamond": OnClickPurchaseGem(); break;
            case "Promotion": Promotion(); break;
            default: break;
        }
    }

    private void OnClickPurchaseGold()
    {
        // The class is read again at click time, so the popup names whichever character is
        // selected now.
        CharacterClassData selectedCharacterClassData = GameDB.character.Find(selectedCharacterClass);

        PopUpControl.inst.PurcharseCustomSpritePopup(
                title: LocalizationDB.Dynamic("캐릭터"),
                description: Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(을)를 구매하시겠습니까?", LocalizationDB.CharacterSkinName(selectedCharacterClassData.defaultSkinCode))),
                comment: string.Empty,
                value: labelGoldPrice.text,
                purchaseMethod: PurchaseMethod.GOLD,
                spriteName: "Lobby_Shop_Characterpack_Icon",
                atlasType: ImageAtlasType.PRODUCT,
                OnClickYes: new EventDelegate.Callback(BuyCharGold)
        );
    }

    private void OnClickPurchaseGem()
    {
        CharacterClassData selectedCharacterClassData = GameDB.character.Find(selectedCharacterClass);

        PopUpControl.inst.PurcharseCustomSpritePopup(
                title: LocalizationDB.Dynamic("캐릭터"),
                description: Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(을)를 구매하시겠습니까?", LocalizationDB.CharacterSkinName(selectedCharacterClassData.defaultSkinCode))),
                comment: string.Empty,
                value: labelGemPrice.text,
                purchaseMethod: PurchaseMethod.GEM,
                spriteName: "Lobby_Shop_Characterpack_Icon",
                atlasType: ImageAtlasType.PRODUCT,
                OnClickYes: new EventDelegate.Callback(BuyCharGem)
        );
    }

    public void BuyCharGem()
    {
        // The product is looked up by the class selected when Yes is pressed. The purchase result
        // then flows into UpdatePurchasedCharacter.
        Product product = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GEM);

        Lobby_Product_Manager.inst.PurchaseItem(product, (ProductApi.PurchaseResult result) =>
        {
            UpdatePurchasedCharacter(result);
        }, true);
    }

    public void BuyCharGold()
    {
        Product product = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GOLD);

        Lobby_Product_Manager.inst.PurchaseItem(product, (ProductApi.PurchaseResult result) =>
        {
            UpdatePurchasedCharacter(result);
        }, true);
    }

    /// 프리 캐릭터 회복하는 메서드
    public void RecoverCharacter()
    {
        // Both the free and the gold status send the same Recover request for the selected class;
        // no payment method is passed from here. On error only a log is written and the UI is left
        // unchanged.
        switch (recoverProductStatus)
        {
            case RecoverProductStatus.Revival_Free:
            case RecoverProductStatus.Revival_Gold:
                var httpRequest = CharacterApi.Recover(selectedCharacterClass);
                RequestDelegate.request(httpRequest, (RequestDelegateError err, CharacterApi.RecoverResult res) =>
                {
                    if (err != null)
                    {
                        ArchLogger.Error(err.message);
                        return;
                    }

                    UpdateRecoverCharacter(res.character);
                });
                break;

            // This branch sends no revival request itself; RequestAdsRecovery holds the ad-view
            // request that revives the character.
            case RecoverProductStatus.Revival_Free_Ad:
                
                // While matchmaking is waiting, a blocking popup replaces the ad.
                if (Lobby_WaitingMatch.Instance.IsWaiting())
                {
                    Lobby_WaitingMatch.Instance.ShowBlockingPopUp();
                }
                else
                {
                    AdManager.inst.Play();
                }
                
                break;
        }
    }
    
    /// <summary>
    /// Shared success path for the gold, free and ad revivals. The revived character becomes the
    /// user's active character and the entered character, and the currency and main-frame UI are
    /// refreshed. The detail panel is rebuilt before the recovery animation plays.
    /// </summary>
    private void UpdateRecoverCharacter(Character character)
    {
        LobbyResult.user.activeCharacterNum = character.characterNum;
        LobbyResult.SetEnterCharacterFromServer(character);
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();
        Lobby_Panel<LobbyCharacterDetail>.Instance.SetCharacterData(character.characterClass, true);

        // The panel is shown before StartRecoveryAni so the animation runs on a visible object.
        MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Ani_Recover.Instance.gameObject);
        Lobby_Ani_Recover.Instance.StartRecoveryAni();

        // Reloads the user from the server, so the ad count and revive timer shown on the Ads
        // button match the state after revival.
        SetAdsButton();
    }
    /// <summary>
    /// Reports an ad view for the selected class. The response's character is then applied exactly
    /// as a paid or free revival would be.
    /// </summary>
    public void RequestAdsRecovery()
    {
        var httpRequest = UserApi.AdView(selectedCharacterClass);
        RequestDelegate.request(httpRequest, (RequestDelegateError err, UserApi.AdResult res) =>
        {
            if (err != null)
            {
                ArchLogger.Error(err.message);
                return;
            }
            UpdateRecoverCharacter(res.character);
        });
    }
    /// <summary>
    /// A bought character immediately becomes the active and entered character. The reward popup
    /// shows the character-pack icon, and the detail panel reloads the bought class.
    /// </summary>
    private void UpdatePurchasedCharacter(ProductApi.PurchaseResult result)
    {
        LobbyResult.user.activeCharacterNum = result.purchaseResult.character.characterNum;
        LobbyResult.SetEnterCharacterFromServer(result.purchaseResult.character);
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();

        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN_READY);
        PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("캐릭터를 구매했습니다."), ProductConfig.GetAtlas(ProductName.CHARACTER_PACK), ProductConfig.GetSpriteName(ProductName.CHARACTER_PACK));
        Lobby_Panel<LobbyCharacterDetail>.Instance.SetCharacterData(result.purchaseResult.character.characterClass, true);
    }

    /// @brief 대사 듣기 버튼 클릭시 호출되는 메서드
    void OnClickVoice()
    {
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to 5
        // across all six entries.
        SoundTotalSituation selectedSound = voiceGroup[UnityEngine.Random.Range(0, voiceGroup.Length)];
        SoundManager.Instance.PlaySoundVoice_Character(selectedCharacterClass, selectedSound);
    }

    /// @brief 왼쪽 오른쪽 화살표 버튼 클릭시 호출되는 메서드
    /// @param optionNumber 해당 버튼의 수치
    void OnClickArrow(int optionNumber)
    {
        // Finds the selected class in the list and moves by optionNumber, clamped to the ends. For
        // example, with four characters and the selection at index 3, a step of +1 gives 4, which
        // is clamped back to 3. If the selected class is not in the list, the selection stays, but
        // the sound and panel reload below still run.
        for (var i = 0; i < characterList.Count; ++i)
        {
            if (characterList[i].characterClass == selectedCharacterClass)
            {
                int index = i + optionNumber;
                if (index < 0)
                {
                    index = 0;
                }
                else if (characterList.Count <= index)
                {
                    index = characterList.Count - 1;
                }
                selectedCharacterClass = characterList[index].characterClass;
                break;
            }
        }

        ApplyArrow();
        SoundManager.Instance.PlaySoundVoice_Character(selectedCharacterClass, SoundTotalSituation.SELECT);
        // Reloads the detail panel for the new class. Entry and class widgets are rebuilt only
        // when SetButtonInfomation or SetEntryButton runs again.
        Lobby_Panel<LobbyCharacterDetail>.Instance.SetCharacterDataForSkins(selectedCharacterClass, true);
    }

    private void ApplyArrow()
    {
        // Both arrows start visible and are hidden at the list ends. With three characters, index
        // 0 hides the left arrow and index 2 hides the right. If the selected class is missing
        // from the list, both arrows stay visible.
        ArrowLeft.SetActive(true);
        ArrowRight.SetActive(true);

        // If the list has one character, both arrows are hidden.
        for (var i = 0; i < characterList.Count; ++i)
        {
            if (characterList[i].characterClass == this.selectedCharacterClass)
            {
                if (i <= 0)
                {
                    ArrowLeft.SetActive(false);
                }
                if (characterList.Count - 1 <= i)
                {
                    ArrowRight.SetActive(false);
                }
            }
        }
    }
    
    /// @brief 뒤로가기 버튼 클릭시 호출되는 메서드
    void OnclickBackPage()
    {
        Lobby_Panel<LobbyCharacterDetail>.Instance.Hide();
    }

    /// @brief 어빌리티 버튼 클릭시 호출되는 메서드
    void OnclickAbility()
    {
        // The stat popup is opened before it is filled. It shows the owned grade, or ONE_STAR for
        // a character the user does not own.
        Lobby_Panel<BigPopupControl>.inst.open(BigPopupCategory.CharacterStatView);

        CharacterClassData selectedCharacterClassData = GameDB.character.Find(this.selectedCharacterClass);
        bool isHasCharacter = Lobby_Product_Manager.inst.GetOwnCharacters.Exists(x => x.characterClass == selectedCharacterClassData.characterNum);
        if (isHasCharacter)
        {
            Character hasChar = Lobby_Product_Manager.inst.GetOwnCharacters.Find(x => x.characterClass == selectedCharacterClassData.characterNum);
            Lobby_Panel<BigPopupControl>.inst.GetBigPopupInst(BigPopupCategory.CharacterStatView).GetComponent<CharacterStatView>().SetCharacterData(selectedCharacterClassData, hasChar.characterGrade);
        }
        else
        {
            Lobby_Panel<BigPopupControl>.inst.GetBigPopupInst(BigPopupCategory.CharacterStatView).GetComponent<CharacterStatView>().SetCharacterData(selectedCharacterClassData, CharacterGrade.ONE_STAR);
        }
    }

    /// @brief 출전 버튼 클릭시 호출되는 메서드
    void OnclickEntry()
    {
        // Entering or changing skins is refused while waiting for a match.
        if (Lobby_WaitingMatch.Instance.IsWaiting())
        {
            Lobby_WaitingMatch.Instance.ShowBlockingPopUp();
            return;
        }
        // Only these three keys act. "출전중" and "출전불가" also have their collider disabled by
        // SetEntryButtonDetail, so a click is not expected to reach here.
        switch (entryFlag)
        {
            case "출전하기":
            case "스킨 변경":
                // The entry button also enables "출전하기" for a character of the list that the
                // owned list lacks (SetEntryButton), so the list's entry is used then.
                Character character = Lobby_Product_Manager.inst.GetOwnCharacters.Find(x => x.characterClass == selectedCharacterClass)
                    ?? characterList.Find(x => x.characterClass == selectedCharacterClass);
                ChangeSkin(character);
                break;

            // The status is recomputed here because the Ads click may have left it at the ad
            // value.
            case "부활":
                SetRecoverProductStatus();
                OnClickRecover();
                break;
        }
    }

    void ChangeSkin(Character character)
    {
        // Activates the skin currently chosen in the detail panel. After success, the same skin
        // type is written onto the character object and that object is stored as the entered
        // character. It is edited in place, so the list it came from also shows the new skin.
        var httpRequest = CharacterApi.activate(Lobby_Panel<LobbyCharacterDetail>.Instance.Skin.ActiveCharacterSkinType);
        RequestDelegate.request(httpRequest, (RequestDelegateError err, CharacterApi.ActivateResult res) =>
        {
            if(err != null)
            {
                ArchLogger.Error(err.message);
                return;
            }
            character.activeCharacterSkinType = Lobby_Panel<LobbyCharacterDetail>.Instance.Skin.ActiveCharacterSkinType;
            LobbyResult.SetEnterCharacterFromServer(character);
            MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
            // After the local state changes, the user record is saved to the server, and the entry
            // button is redrawn for the character's class.
            ChangeEnterCharacter(character);
            SetEntryButton(character.characterClass);
        });
    }

    private void ChangeEnterCharacter(Character character)
    {
        // Both requests run at the same time. The view is reloaded either way; the success alert
        // shows only when both succeeded.
        ArchAsync.Parallel(new Action<Action<bool>>[]
        {
            (cb) =>
            {
                // Sends the current LobbyResult.user, which SetEnterCharacterFromServer has just
                // updated, so the server learns the new entered character.
                var httpRequest = UserApi.modify(LobbyResult.user.userNum, new UserModifyModel(LobbyResult.user));
                RequestDelegate.request(httpRequest, (RequestDelegateError err, UserApi.ModifyResult res) =>
                {
                    if (err != null)
                    {
                        ArchLogger.Error(err.message);
                        cb(false);
                        return;
                    }

                    cb(true);
                });
            },
            (cb) =>
            {
                // This reads the selectedCharacterClass field, not the character argument, so it
                // asks for the skins of whatever class is selected when the request starts.
                CharacterClassData selectedCharacterData = GameDB.character.Find(selectedCharacterClass);

                var httpRequest = CharacterApi.skins(selectedCharacterData.characterNum);
                RequestDelegate.request(httpRequest, (RequestDelegateError err, CharacterApi.SkinsResult res) =>
                {
                    if (err != null)
                    {
                        ArchLogger.Error(err.message);
                        cb(false);
                        return;
                    }

                    cb(true);
                });
            }
        })
        .Run((bool result) =>
        {
            Lobby_Panel<LobbyCharacterDetail>.Instance.SetCharacterData(character.characterClass, true);
            if (!result)
            {
                return;
            }
            PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("스킨 변경 및 출전 캐릭 변경 성공"));

            SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN_READY);
        });
    }

    public void OnClickRecover()
    {
        // Each status opens its own confirmation popup, and every popup calls RecoverCharacter on
        // Yes. The free popup has one button, and the gold popup shows the recover product's
        // price.
        switch (recoverProductStatus)
        {
            case RecoverProductStatus.Revival_Free:
                PopUpControl.inst.CustomImagePopup(
                    buttonType: ButtonCountType.ONE,
                    popupType: PopupTitleType.NOTITLE,
                    title: LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"),
                    description: LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "DeadGold"),
                    comment: string.Empty,
                    spriteName: "Common_Icon_Ars48",
                    atlasType: ImageAtlasType.PRODUCT,
                    leaveButtonName: "확인",
                    rightButtonName: "취소",
                    OnClickYes: new EventDelegate.Callback(RecoverCharacter)
                );
                break;
            case RecoverProductStatus.Revival_Gold:
                PopUpControl.inst.PurcharseCustomSpritePopup(
                    title: LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"),
                    description: LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "DeadGold"),
                    comment: string.Empty,
                    value: GameDB.product.FindCharacterRecover().price,
                    purchaseMethod: PurchaseMethod.GOLD,
                    spriteName: "Common_Icon_Ars48",
                    atlasType: ImageAtlasType.PRODUCT,
                    OnClickYes: new EventDelegate.Callback(RecoverCharacter)
                );
                break;
            case RecoverProductStatus.Revival_Free_Ad:
                string commentAD = string.Empty;
                // When the remaining ad views are at or above the maximum, only the count is
                // shown; otherwise the recharge time is appended on a new line. For example, with
                // a maximum of 10, a remaining count of 10 shows the count alone, while 7 also
                // shows the time until the next recharge.
                if (LobbyResult.user.maxAdViewCount <= LobbyResult.user.GetRemainAdViewCount())
                {
                    commentAD = string.Format("[FFFFFF]{0}[-]", LocalizationDB.StringFormat("광고를 시청합니다.\\n남은 지원 횟수 : {0}회", LobbyResult.user.GetRemainAdViewCount()));
                }
                else
                {
                    commentAD = string.Format("[FFFFFF]{0}\n{1}[-]", LocalizationDB.StringFormat("광고를 시청합니다.\\n남은 지원 횟수 : {0}회", LobbyResult.user.GetRemainAdViewCount()), GetCharRechargeAdTimeTextPerSecond(LobbyResult.user.AdRechargeTime()));
                }

                PopUpControl.inst.CustomImagePopup(
                    buttonType: ButtonCountType.ONE,
                    popupType: PopupTitleType.NOTITLE,
                    title: LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"),
                    description: commentAD,
                    comment: string.Empty,
                    spriteName: "Common_Icon_Ars48",
                    atlasType: ImageAtlasType.PRODUCT,
                    leaveButtonName: "확인",
                    rightButtonName: "취소",
                    OnClickYes: new EventDelegate.Callback(RecoverCharacter)
                );
                break;
        }
    }

    private string GetBoosterItemRemainTime(DateTime expirationTime)
    {
        // Each unit rounds up by adding one to the component. For example, 2 h 30 min gives Hours
        // 2 + 1 = 3 for "몇시간뒤", and exactly 1 day gives Days 1 + 1 = 2. Below a minute the seconds
        // are shown as is, and a past expiry is clamped to 0.
        TimeSpan timeSpan = expirationTime - DateTime.Now;
        string result = string.Empty;

        if (TimeSpan.FromDays(1) <= timeSpan)
        {
            result = LocalizationDB.StringFormat("몇일뒤", timeSpan.Days + 1);
        }
        else if (TimeSpan.FromHours(1) <= timeSpan)
        {
            result = LocalizationDB.StringFormat("몇시간뒤", timeSpan.Hours + 1);
        }
        else if (TimeSpan.FromMinutes(1) <= timeSpan)
        {
            result = LocalizationDB.StringFormat("몇분뒤", timeSpan.Minutes + 1);
        }
        else
        {
            int second = timeSpan.Seconds;
            if (timeSpan.Seconds < 0)
            {
                second = 0;
            }
            result = LocalizationDB.StringFormat("몇초뒤", second);
        }

        return result;
    }

    public string GetCharRechargeAdTimeTextPerSecond(TimeSpan remainTime)
    {
        string textRemainTime = string.Empty;
        // Unlike the method above, this one does not round. For example, 1:05:30 gives hours 1 and
        // minutes 5, 0:45:10 gives 45 minutes, and 0:00:30 gives 30 seconds. TimeSpan.Hours runs
        // only from 0 to 23, so whole days are not part of the hours value.
        if (remainTime >= new TimeSpan(1, 0, 0))
        {
            textRemainTime = LocalizationDB.StringFormat("몇시간뒤충전", remainTime.Hours, remainTime.Minutes);
        }
        else if (remainTime >= new TimeSpan(0, 1, 0))
        {
            textRemainTime = LocalizationDB.StringFormat("몇분뒤충전", remainTime.Minutes);
        }
        else
        {
            textRemainTime = LocalizationDB.StringFormat("몇초뒤충전", remainTime.Seconds);
        }

        return textRemainTime;
    }
    #endregion

    #region 출전 버튼 세팅

    /// @brief 출전 버튼을 설정하는 메서드
    public void SetEntryButton(int selectedCharacterClass)
    {
        // The recover status is set first because SetEntryButtonDetail reads it when the character
        // is dead. The Ads button is hidden here and can be shown again only by SetAdsButton in
        // the dead branch.
        SetRecoverProductStatus();
        CharacterClassData selectedCharacterClassData = GameDB.character.Find(selectedCharacterClass);
        bool isHasCharacter = Lobby_Product_Manager.inst.GetOwnCharacters.Exists(x => x.characterClass == selectedCharacterClassData.characterNum);
        Character hasCharacter = Lobby_Product_Manager.inst.GetOwnCharacters.Find(x => x.characterClass == selectedCharacterClassData.characterNum);
        SetClassContainer(hasCharacter);
        adsButton.SetActive(false);


        // The list entry, not the owned one, supplies the skin and purchase type, so the selected
        // class must be in characterList.
        Character selectCharacter = characterList.Find(x => x.characterClass == selectedCharacterClassData.characterNum);

        // The skin tooltip is filled and shown only when the active skin is not the class's
        // default.
        bool isSkin = !GameDB.character.IsDefaultSkin(selectCharacter.activeCharacterSkinType);

        if (isSkin)
        {
            Lobby_Panel<LobbyCharacterDetail>.inst.SetSkinToolTip(selectCharacter.activeCharacterSkinType);
        }

        // A character that is not held (NONE) can't be entered.
        if (isHasCharacter || selectCharacter.characterPurchaseType != CharacterPurchaseType.NONE)
        {
            
			// The checks run in priority order: dead, then already entered, then enterable. A dead
			// character gets the green "부활" button with the recover price even if it is the one
			// currently entered.
			if (Lobby_Panel<LobbyCharacterDetail>.Instance.GetEnterCharacterStatus(selectedCharacterClass).Equals(CharacterStatus.DEAD))
            {
                SetEntryButtonDetail("부활", greenColor, true, true, isSkin);
                SetAdsButton();
            }
            else if (selectedCharacterClass == LobbyResult.enterChar.characterClass)
            {
                SetEntryButtonDetail("출전중", grayColor, false, false, isSkin);
            }
            else
            {
                SetEntryButtonDetail("출전하기", blueColor, true, false, isSkin);
            }
        }
        else
        {
            SetEntryButtonDetail("출전불가", grayColor, false, false, isSkin);
        }
    }

    private void SetAdsButton()
    {
        // The modify request is used to fetch a fresh user, which replaces LobbyResult.user before
        // the ad state is read. On error the Ads button keeps the hidden state set by
        // SetEntryButton.
        var httpRequest = UserApi.modify(LobbyResult.user.userNum, new UserModifyModel(LobbyResult.user));
        RequestDelegate.request(httpRequest, (RequestDelegateError err, UserApi.ModifyResult res) =>
        {
            if (err != null)
            {
                ArchLogger.Error(err.message);
                return;
            }
            LobbyResult.SetUser(res.user);
            if (LobbyResult.user.league.IsHerbivoreLeague() == false)
            {
                // The button is visible only when reviveTimerRemainSeconds is 0 or less. Outside
                // the herbivore league, that is the same case in which SetRecoverProductStatus
                // picks the gold revival.
                var isOpen = LobbyResult.user.reviveTimerRemainSeconds > 0 ? false : true;
                adsButton.SetActive(isOpen);

                Color resultColor;
                // With views left, the button is green and clickable, and 3 remaining shows "3 /
                // 10". With none left, it stays visible but gray with its collider off, and shows
                // the recharge time: days and hours if at least a day, hours and minutes if any
                // time is left, otherwise the "무기한" text.
                bool isActive = (0 < LobbyResult.user.GetRemainAdViewCount()) ? true : false;

                if (isActive)
                {
                    labelAdsCount.text = string.Format("{0} / 10", LobbyResult.user.GetRemainAdViewCount());
                    adsButton.GetComponent<UISprite>().GrayScale(false);
                    ColorUtility.TryParseHtmlString(LobbyCharacterDetailButtons.greenColor, out resultColor);
                }
                else
                {
                    var remainTime = LobbyResult.user.AdRechargeTime();
                    string textRemainTime = string.Empty;
                    if (remainTime.Days > 0)
                    {
                        textRemainTime = LocalizationDB.StringFormat("{0}일 {1}시간 남음", remainTime.Days, remainTime.Hours);
                    }
                    else if (remainTime.TotalMilliseconds > 0)
                    {
                        textRemainTime = LocalizationDB.StringFormat("{0}시간 {1}분 남음", remainTime.Hours, remainTime.Minutes);
                    }
                    else
                    {
                        textRemainTime = LocalizationDB.Dynamic("무기한");
                    }

                    labelAdsCount.text  = textRemainTime;
                    ColorUtility.TryParseHtmlString(LobbyCharacterDetailButtons.grayColor, out resultColor);
                }
                adsButton.GetComponent<BoxCollider2D>().enabled = isActive;
                adsButton.GetComponent<UISprite>().color = resultColor;
            }
            else
            {
                adsButton.SetActive(false);
            }
        });
    }

    private void SetRecoverProductStatus()
    {
        // A herbivore league or a running revive timer makes the revival free; otherwise it costs
        // gold. The ad status is never chosen here and comes only from the Ads click.
        if (LobbyResult.user.league.IsHerbivoreLeague() || LobbyResult.user.reviveTimerRemainSeconds > 0)
        {
            recoverProductStatus = RecoverProductStatus.Revival_Free;
        }
        else
        {
            recoverProductStatus = RecoverProductStatus.Revival_Gold;
        }
    }
    public void SetActiveSkinTooltip(bool value)
    {
        skinTooltip.SetActive(value);
    }
    #endregion

    #region CharacterClass 세팅

    private void SetClassContainer(Character ownCharacter)
    {
        // A character that is not owned gets only the purchase container, with prices refreshed,
        // and no class or trial widgets.
        if (ownCharacter == null)
        {
            SetPurchasePrice();
            purchaseContainer.SetActive(true);

            classContainer.SetActive(false);
            freeTrialContainer.SetActive(false);
            freeTrialMark.SetActive(false);
            return;
        }

        purchaseContainer.SetActive(false);
        
		bool isFreeTrial = ownCharacter.characterPurchaseType == CharacterPurchaseType.TRIAL;

        // free trial character
        if (isFreeTrial)
        {
            // Trial characters show the free-trial container and mark instead of the class
            // container.
            SetTreTrialPurchasePrice();
        }

        classContainer.SetActive(!isFreeTrial);
        freeTrialContainer.SetActive(isFreeTrial);
        freeTrialMark.SetActive(isFreeTrial);

        // These run for trial characters too, filling the hidden class widgets. They read the
        // selected character from characterList rather than the owned character passed in.
        SetSuccessPercent();
        SetGrade();
        SetPromotionButton();
    }

    /// @brief 진급 퍼센트를 설정하는 메서드
    private void SetSuccessPercent()
    {
        Character hasCharacter = characterList.Find(x => x.characterClass == selectedCharacterClass);

        // If maxExp is not positive, gage stays at 100. Mathf.Lerp clamps its t to 1, so the
        // slider then sits at 0.95.
        float gage = 100;
        StringBuilder percentText = new StringBuilder();
        CharacterGradeData gradeData = GameDB.character.GetCharacterGradeData(hasCharacter.characterGrade);

        if (gradeData.maxExp > 0)
        {
            gage = (float)hasCharacter.enhanceExp / gradeData.maxExp;
        }

        percentText.Append(LocalizationDB.Dynamic("적응도"));
        percentText.Append(" : ");
        // A progress strictly between 0% and 1% keeps one decimal; anything else is truncated to
        // an integer. For example, 30 of 5000 exp gives 0.6 and shows "0.6%", while 0.4567 gives
        // 45.67 and shows "45%".
        if (0 < (gage * 100) && (gage * 100) < 1.0f)
        {
            percentText.Append((gage * 100).ToString("N1"));
        }
        else
        {
            percentText.Append((int)(gage * 100));
        }
        percentText.Append("%");

        confidencePercent.text = percentText.ToString();
        // The percentage label is hidden at FIVE_STAR.
        confidencePercent.enabled = (hasCharacter.characterGrade == CharacterGrade.FIVE_STAR) ? false : true;

        // Full progress fills the slider only to 0.95; for example, gage 0.5 gives 0.475.
        sliderSuccess.value = Mathf.Lerp(0, 0.95f, gage);
    }

    /// @brief 등급을 설정하는 메서드
    private void SetGrade()
    {
        Character ownCharacter = characterList.Find(x => x.characterClass == selectedCharacterClass);
        // The grade enum's integer value is used as the number of stars. For example, a value of 3
        // with five star children leaves the first three active and hides the rest.
        int gradeCount = (int)ownCharacter.characterGrade;

        for (int i = 0; i < gradeContainer.transform.childCount; i++)
        {
            if (i < gradeCount)
            {
                gradeContainer.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                gradeContainer.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        // The table is repositioned after the stars are toggled, so the visible stars are laid out
        // again.
        this.gradeContainer.Reposition();
    }

    private void SetPromotionButton()
    {
        // The icon is hidden first, so it appears only in the branch that shows the injection
        // count.
        iconInjection.SetActive(false);

        Character selectedCharacter = characterList.Find(x => x.characterClass == this.selectedCharacterClass);
        if (null == selectedCharacter)
        {
            ArchLogger.Error("[LobbyCharaterDetailButtons.SetPromotionButton] selectedCharacter is null");
            return;
        }

        // 5성이라면 진급 완료
        if (selectedCharacter.characterGrade == CharacterGrade.FIVE_STAR)
        {
            promotionDesc.text = LocalizationDB.Dynamic("진급완료");
            SetActivePromotionButton(LobbyCharacterDetailButtons.grayColor, false);
        }
        else if (Lobby_Panel<LobbyCharacterDetail>.Instance.GetEnterCharacterStatus(selectedCharacterClass).Equals(CharacterStatus.DEAD))
        {
            promotionDesc.text = LocalizationDB.Dynamic("사망");
            SetActivePromotionButton(LobbyCharacterDetailButtons.grayColor, false);
        }
        else
        {
            CharacterGradeData gradeData = GameDB.character.GetCharacterGradeData(selectedCharacter.characterGrade);

            bool isFullGage = (selectedCharacter.enhanceExp >= gradeData.maxExp);

            SetActivePromotionButton(LobbyCharacterDetailButtons.blueColor, true);

            // 주사기 버튼
            if (isFullGage)
            {
                promotionDesc.text = LocalizationDB.Dynamic("진급");
            }
            else
            {
                InvenGoods injection = Lobby_Product_Manager.inst.GetInvenGoods(GoodsType.TICKET, TicketType.CHARACTER_EXP_25.ToString());

                int injectionAmount = 0;
                if (null != injection)
                {
                    injectionAmount = injection.amount;
                }

                promotionDesc.text = string.Empty;
                injectionCount.text = LocalizationDB.StringFormat("{0}개", injectionAmount);
                iconInjection.SetActive(true);
            }
        }
    }

    private void SetActivePromotionButton(string color, bool value)
    {
        Color resultColor;
        // Parses one of the color constants above into the promotion sprite's tint, then enables
        // or disables the click collider.
        ColorUtility.TryParseHtmlString(color, out resultColor);
        spritePromotion.color = resultColor;
        colliderPromotion.enabled = value;
    }

    /// @brief 총 판매 가격 및 할인한 가격을 설정하는 메서드
    private void SetPurchasePrice()
    {
        // Gold prices are shown as is. A gem promotion shows the list price inside NGUI [s]
        // strike-through tags next to the sale price; for example, 500 discounted to 400 shows
        // "[s]500[/s] 400".
        string goldPrice    = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GOLD).price.ToString();
        Product product     = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GEM);

        string gemPrice = product.price.ToString();
        string productId = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GEM).productId;

        if (Lobby_Product_Manager.inst.IsExistPromotion(productId))
        {
            Promotion promotion = Lobby_Product_Manager.inst.GetPromotion(productId);
            gemPrice = string.Format("[s]{0}[/s] {1}", product.price, promotion.getSalePrice(product));
        }

        labelGoldPrice.text = goldPrice;
        labelGemPrice.text = gemPrice;
    }

    private void SetTreTrialPurchasePrice()
    {
        string goldPrice = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GOLD).price.ToString();
        Product product = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GEM);

        string gemPrice = product.price.ToString();
        string productId = GameDB.product.FindCharacter(selectedCharacterClass, PurchaseMethod.GEM).productId;

        if (Lobby_Product_Manager.inst.IsExistPromotion(productId))
        {
            Promotion promotion = Lobby_Product_Manager.inst.GetPromotion(productId);
            gemPrice = string.Format("[s]{0}[/s] {1}", product.price, promotion.getSalePrice(product));
        }

        // The chained assignments also write the regular purchase labels, so the purchase popups,
        // which copy those labels, show the trial character's prices.
        labelFreeTrialGoldPrice.text = labelGoldPrice.text = goldPrice;
        labelFreeTrialGemPrice.text = labelGemPrice.text = gemPrice;
    }
    #endregion

    #region 디테일 세팅

    /// @brief 출전 버튼을 상세 설정하는 메서드
    public void SetEntryButtonDetail(string text, string color, bool buttonEnabled, bool isDead, bool isSkin)
    {
        // The untranslated key is kept for OnclickEntry, while the label shows its localized text.
        entryFlag = text;
        labelEntry.text = LocalizationDB.Dynamic(text);

        Color resultColor;
        ColorUtility.TryParseHtmlString(color, out resultColor);
        colliderEntry.enabled = buttonEnabled;

        if (isDead)
        {
            // Only the free and gold statuses fill the recover container; the gold revival also
            // switches the tint to orange. In any other status the container keeps its previous
            // price and icon.
            switch (recoverProductStatus)
            {
                case RecoverProductStatus.Revival_Free:
                    SetRecoverDetail(LocalizationDB.Dynamic("무료"), "Common_Icon_Ampoule");
                    break;
                case RecoverProductStatus.Revival_Gold:
                    SetRecoverDetail(GameDB.product.FindCharacterRecover().price.ToString(), "Common_Icon_Gold");
                    ColorUtility.TryParseHtmlString(LobbyCharacterDetailButtons.orangeColor, out resultColor);
                    break;
            }
        }

        spriteEntry.color = resultColor;
        spriteButton.color = resultColor;

        // A dead character shows the recover container with its price and icon in place of the
        // entry text.
        labelEntry.enabled = !isDead;
        recoverContainer.SetActive(isDead);

        SetActiveSkinTooltip(isSkin);
    }

    private void SetRecoverDetail(string price, string spriteName)
    {
        // The price label and its icon are looked up by child path on every call.
        recoverContainer.transform.Find("LabelPrice").GetComponent<UILabel>().text = price;
        recoverContainer.transform.Find("LabelPrice/SpritePrice").GetComponent<UISprite>().spriteName = spriteName;
    }
    #endregion

    #region etc UI
    private void OnClickDiary()
    {
        Lobby_Panel<BigPopupControl>.inst.open(BigPopupCategory.StoryView);
    }

    private void Promotion()
    {
        // Promotion is blocked while matchmaking is waiting, like entry and ad revival.
        if (Lobby_WaitingMatch.Instance.IsWaiting())
        {
            Lobby_WaitingMatch.Instance.ShowBlockingPopUp();
            return;
        }
        Character selectedCharacter = characterList.Find(x => x.characterClass == this.selectedCharacterClass);
        CharacterGradeData gradeData = GameDB.character.GetCharacterGradeData(selectedCharacter.characterGrade);

        // A full exp bar sends the enhance request, and the promotion animation then gets the
        // returned character, its grade and the grade read from selectedCharacter. A bar that is
        // not full opens the injection popup instead.
        bool isFullGage = (selectedCharacter.enhanceExp >= gradeData.maxExp);

        if (isFullGage == true)
        {
            LobbyUIManager.inst.LoadingOn(null, 0.5f);
            var httpRequest = CharacterApi.Enhance(selectedCharacter.characterClass);

            RequestDelegate.request(httpRequest, (RequestDelegateError err, CharacterApi.EnhanceResult res) =>
            {
                // The loading overlay is closed before the error check, so it also closes when the
                // request fails.
                LobbyUIManager.inst.LoadingOff(null);
                if (err != null)
                {
                    ArchLogger.Error(err.message);
                    return;
                }

                Lobby_Panel<LobbyPromotionAni>.inst.SetAni(true, res.character, res.character.characterGrade, selectedCharacter.characterGrade);
            });
        }
        else
        {
            Lobby_Panel<LobbyPromotionPopup>.Instance.OpenInjectionPopUp(selectedCharacter);
        }
    }
    #endregion
}
