/*
 * Drives the lobby panel that shows the selected character's stats, masteries, abilities and
 * fitness bar, plus the buttons to enter, buy, promote or revive that character. InitConnectObject
 * must run first: it finds every widget under this transform by path and caches it.
 * RefeshTotalUIDataInThisPanel then loads the stat block for currentGrade from
 * LobbyResult.selectedChar and fills each section, and RefeshUIDataInThisPanelPerSecond repeats
 * the time-dependent parts, such as the revival gold price and the ad recharge. Enter_Btn_Status
 * and Two_Btn_Status are properties whose setters redraw the buttons, and several methods branch
 * on the values they store. Clicks are routed through OnClickCharacterStatus to confirmation
 * popups, and each purchase, revival or ad reward feeds the server's Character back into
 * LobbyResult before the tab is refreshed.
 */
using BlackSurvival;
using BlackSurvival.Model;
using Neptune.Http;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class Lobby_Tab_Character_Status : MonoBehaviour
{
    /// <summary>
    /// Number of button groups held in arrBtnByCharState. ActiveTwoBtnByCharStateAndInitYPostion
    /// loops over exactly this many entries, so it must match the four assignments in
    /// InitConnectObject.
    /// </summary>
    private const byte BTN_STATE_COUNT = 4;
    /// <summary>
    /// Sprite for the enter button only when the character can be entered; every other visible
    /// state uses ENTER_BTN_SPRITE_NAME_DEACTIVATE.
    /// </summary>
    private const string ENTER_BTN_SPRITE_NAME_ACTIVATE = "Lobby_Main_Shop_Setup_CharDetail_StartOpt_Btn";
    private const string ENTER_BTN_SPRITE_NAME_DEACTIVATE = "Lobby_Shop_Tuto_Btn";
    /// <summary>
    /// Local Y that ChangePosTwoBtn uses to move the buy group below the revival group for a dead
    /// trial character. ATIVE_TWO_BTN_ORIGIN_POSITION_Y is the height that every group is reset to.
    /// </summary>
    private const int ATIVE_TWO_BTN_BOTTOM_POSITION_Y = -109;
    private const int ATIVE_TWO_BTN_ORIGIN_POSITION_Y = 0;
    private const float HANDICAP_STATUS_PERCENT_IN_INJURY_STATUS = 0.8f;       //체력 부상상태일 시 각종 스탯 하락 (0.8f)
    private const int RECOVERING_TO_NOLMARL_STATUS_RECOVER_PRODUCT_GOLD_INDEX = 0;    //회복단계 정상상태로 변경중일때 상품배열 골드 회복 인덱스 (0)
    private const int TO_NOLMARL_STATUS_RECOVER_PRODUCT_GEM_INDEX = 2;                //회복단계 정상상태로 변경중일때 상품배열 캐쉬 회복 인덱스 (2)
    private const string OBJ_MASTERY_TYPE_NAME ="Label_Character_Status_Detail_Mastery_Type";
    private const string OBJ_MASTERY_VALUE_NAME = "Label_Character_Status_Detail_Mastery_Value";
    
    private const char TEXT_DATA_SEPERATER = '_';
    private const int TEXT_DATA_PASSIVE_INDEX = 0;							//액티브 아이콘 교체에 사용할 텍스트 인덱스 (패시브) (0)
    private const int TEXT_DATA_FIELD_INDEX = 1;							//액티브 아이콘 교체에 사용할 텍스트 인덱스 (전투외) (1)
    private const int TEXT_DATA_COMBAT_INDEX = 2;							//액티브 아이콘 교체에 사용할 텍스트 인덱스 (전투) (2)
    
    private const int TEXT_DATA_PASSIVE_ACITVE_ICON_COUNT = 3;              //액티브 아이콘 교체에 사용할 텍스트 배열 수 (패시브용)
    private const int TEXT_DATA_MAIN_MASTERY_COUNT = 3;                     //텍스트 데이터 메인 숙련도 수
    private const int TEXT_DATA_MASTERY_COUNT = 7;                          //텍스트 데이터 숙련도 수
    private const int TEXT_DATA_FIELD_ACITVE_ICON_COUNT = 4;                //액티브 아이콘 교체에 사용할 텍스트 배열 수 (필드용)
    private const int TEXT_DATA_COMBAT_ACITVE_ICON_COUNT = 5;               //액티브 아이콘 교체에 사용할 텍스트 배열 수 (전투용)

    private const int ABILITY_MAX_LEVEL_COUNT = 3;                          //능력 수 5등급

    private const string OBJ_ABILITY_ACTIVE_ICON_NAME = "Icon_Character_Status_Ability_Info_Grade_Active";  //스킬 레벨 아이콘 껐다켜기용
    private const int MAX_AD_COUNT = 10;

    /// <summary>
    /// Denominator for the health and stamina bars in RefreshSelectedCharStatus: a stat of 135
    /// fills the bar to 135 / 270 = 0.5.
    /// </summary>
    private const float MAX_HP_ST_VALUE = 270f;                             //체력, 스테미너의 전체 스탯 (등급 상관없이 항상 270의 값을 가진다.)
    /// <summary>
    /// Denominator for the offence and defence bars: an offence of 35.9 is truncated to 35 and
    /// shown as 35 / 70 = 0.5.
    /// </summary>
    private const float MAX_AD_DF_VALUE = 70f;                              //공격력, 방어력의 전체 스탯 (등급 상관없이 항상 70의 값을 가진다.)
    /// <summary>
    /// Threshold that ChangeBackKeyStatus compares with masteryDetailWidget.height to tell the
    /// collapsed mastery panel from an expanded one.
    /// </summary>
    private const int MASTERY_DETAIL_WIDGET_MIN_HEIGHT = 70;


    private const float DOWN_STATUS_PERCENT_BY_INJURY = 0.8f;  //체력비율이 20% 이하일때  증가 하는 Status 에 대한 감소 비율
    /// <summary>
    /// Wraps one of the three main mastery slots under Obj_Character_Status_Detail: a container
    /// object, a weapon-type sprite, a value label, and a label shown in place of the sprite for a
    /// random weapon type.
    /// </summary>
    private class Mastery
    {
        private GameObject obj;
        private UISprite type_sprite;
        private UILabel value_label;
        private UILabel randomObj;

        public Mastery(int slotIndex)
        {
            // Object names are numbered from 1 while slotIndex is 0-based. Instance must already be
            // assigned before InitConnectObject constructs these, because the lookups go through
            // it.
            obj = Lobby_Tab_Character_Status.instance.transform.FindChild(string.Format("Obj_Character_Status_Detail/Obj_Character_Status_Detail_Mastery_{0}", slotIndex + 1)).gameObject;
            type_sprite = GameUtil.Bind<UISprite>(Lobby_Tab_Character_Status.instance.transform, string.Format("Obj_Character_Status_Detail/Obj_Character_Status_Detail_Mastery_{0}/Spr_Character_Status_Detail_Mastery_Type", slotIndex + 1));
            value_label = GameUtil.Bind<UILabel>(Lobby_Tab_Character_Status.instance.transform, string.Format("Obj_Character_Status_Detail/Obj_Character_Status_Detail_Mastery_{0}/Label_Character_Status_Detail_Mastery_Value", slotIndex + 1));
            randomObj = GameUtil.Bind<UILabel>(Lobby_Tab_Character_Status.instance.transform, string.Format("Obj_Character_Status_Detail/Obj_Character_Status_Detail_Mastery_{0}/Label_Character_Status_Detail_Mastery_Random", slotIndex + 1));
        }

        /// <summary>
        /// Shows the slot and writes the value. For WeaponType.RANDOM the type sprite is hidden and
        /// the random label shown; otherwise the sprite takes the type's icon name and the random
        /// label is hidden, so each call leaves exactly one of the two visible.
        /// </summary>
        public void Set(BlackSurvival.Model.WeaponType type, int value)
        {
            SetActive(true);
            value_label.text = value.ToString();

            if (type == BlackSurvival.Model.WeaponType.RANDOM)
            {
                type_sprite.gameObject.SetActive(false);
                randomObj.gameObject.SetActive(true);
            }
            else
            {
                type_sprite.gameObject.SetActive(true);
                randomObj.gameObject.SetActive(false);
                type_sprite.spriteName = type.GetIconName();
            }
        }

        /// <summary>
        /// InputSelectedCharMasteryFinalData calls this to hide the slots left over when a
        /// character has fewer than three main masteries.
        /// </summary>
        public void SetActive(bool enabled)
        {
            obj.SetActive(enabled);
        }
    }

    //캐릭터 상태에 따라 출전 버튼 봐꿈 보이지 않는 경우도 포함
    public enum EnterBtnStatus
    {
        /// <summary>
        /// The button stays visible with the not-available text; RefreshEnterBtnByCharStatus
        /// chooses this state for characters that are not owned.
        /// </summary>
        NONE,
        DEACTIVE,//보이지만 비활성화
        DEAD,    //사망상태
        ENTERING,        //선택된 캐릭터
        ENTERABLE     //선택가능한 캐릭터
    }

    public enum RecoverProductStatus
    {
        /// <summary>
        /// Initial value; OnClickRecoveryPopUpYes has no case for it and does nothing.
        /// </summary>
        None,
        Revival_Gold,   // 부활(골드)
        Revival_Free,   // 부활(무료)
        Revival_Free_Ad // 부활(무료 광고)
    }

    //캐릭터 상태에 따라 두버튼 봐꿈 보이지 않는 경우도 포함
    public enum TwoBtnStatus
    {
        /// <summary>
        /// Not owned: the buy group is shown at its original height.
        /// </summary>
        NONE,
        PURCHASED_DEAD,   // 캐릭터 보유, 사망 상태
        PURCHASED_NORMAL, // 캐릭터 보유, 정상 상태
        TRIAL_DEAD,       // trial, 사망 상태
        TRIAL_NORMAL     // trial, 정상 상태
    }

    // Instance
    static Lobby_Tab_Character_Status instance;
    /// <summary>
    /// The Mastery constructor reads the backing field directly, so it must point at this component
    /// before InitConnectObject runs.
    /// </summary>
    public static Lobby_Tab_Character_Status Instance
    {
        get { return instance; }
        set { instance = value; }
    }


    //////////////Connect Ui Variable  in Inspector창 with code
    //Enter
    private UIButtonColor colorPressedBtnEnter;
    private UISprite sprBtnEnter;
    private UILabel lbBtnEnter;
    private GameObject objBtnEnter;

    //Two Button
    private GameObject[] arrBtnByCharState;
    private GameObject objBtnStatePromotion;
    private GameObject objBtnStatePromotionComplate;
    private GameObject objBtnStateBuy;
    private GameObject objBtnStateRevival;
    /// <summary>
    /// Discount badge inside the buy group. SetProducts hides it first and shows it only when the
    /// gem product has an active promotion.
    /// </summary>
    private GameObject objSaleMark;

    //dependancy on Char status
    private Lobby_Tab_Character_Status.EnterBtnStatus eEnterBtnStatus;
    /// <summary>
    /// Backing field for Two_Btn_Status. RefreshTwoBtnRecoverPrcieByCharStatusPerSecond,
    /// RefreshRechargeAd and SetCharBuyProductPrice branch on its last stored value, so it must be
    /// current before they run.
    /// </summary>
    private Lobby_Tab_Character_Status.TwoBtnStatus eTwoBtnStatus;

    //Static Component
    private UILabel lbBtnPromotionGoldPrice;
    private UILabel lbBtnPromotionGemPrice;
    private UILabel lbBtnBuyGoldPrice;
    private UILabel lbBtnBuyGemPrice;
    private UILabel lbDiscountPercent;
    /// <summary>
    /// Paid revival button. RefreshTwoButtonUI switches its atlas and sprite between the normal
    /// look and the herbivore-league or assistant looks.
    /// </summary>
    private UISprite btnRevivalPay;
    private UILabel lbBtnRevivalPay;
    private UILabel lbRevivalPayPrice;
    private UILabel lbBtnRevivalPayDisabled;
    private UISprite btnRevivalFree;
    private UILabel lbBtnRevivalFreeCount;
    private UISprite iconRevivalFree;

    /// <summary>
    /// Shown only for an owned, living character (PURCHASED_NORMAL); fitness_bar_value is its fill
    /// sprite.
    /// </summary>
    private GameObject fitness_obj;
    private UISprite fitness_bar_value;

    private UILabel label_offence_min;
    private UILabel label_offence_max;

    private UIProgressBar bar_offence_min;
    private UIProgressBar bar_offence_max;

    private UILabel label_defence_min;
    private UILabel label_defence_max;

    private UIProgressBar bar_defence_min;
    private UIProgressBar bar_defence_max;

    private UILabel label_hp_min;
    private UILabel label_hp_max;

    private UIProgressBar bar_hp_min;
    private UIProgressBar bar_hp_max;

    private UILabel label_st_min;
    private UILabel label_st_max;

    private UIProgressBar bar_st_min;
    private UIProgressBar bar_st_max;

    private UILabel grade_btn_label;
    private UILabel mastery_detail_button;

    /// <summary>
    /// Three main mastery slots built in InitConnectObject; InputSelectedCharMasteryFinalData fills
    /// them from charAbilData.FindMainFamiliarities().
    /// </summary>
    private Mastery[] main_masteries;
    /// <summary>
    /// Seven labels named Value_Mastery_1 to Value_Mastery_7, filled in order from
    /// charAbilData.Familiarities.
    /// </summary>
    private UILabel[] value_mastery;

    /// <summary>
    /// Collider of the paid revival button. The herbivore-league and assistant branches of
    /// RefreshTwoButtonUI disable it so the button cannot be pressed.
    /// </summary>
    private BoxCollider payCollider;

    /// <summary>
    /// Selects which recovery path the open popup will take; OnClickCharacterStatus sets it and
    /// OnClickRecoveryPopUpYes reads it.
    /// </summary>
    private Lobby_Tab_Character_Status.RecoverProductStatus eRecoverProductStatus;

    //////////////Connect Ui Variable  in Inspector창 with code

    #region Character Status

    private Transform transCharStatusParent;

    //Ability
    private GameObject objAbility1;
    private UILabel lbAbilityName1;
    private UISprite sprAbilityImg1;
    private UILabel ability1_coolTime;
    private GameObject objAbility2;
    private UILabel lbAbilityName2;
    private UISprite sprAbilityImg2;
    private UILabel ability2_coolTime;

    //Ability Tooltip
    private GameObject objTooltipAbility;
    private UILabel lbTootipAbilityName;
    private UILabel lbTootipAbilityDesc;
    /// <summary>
    /// Created empty in InitConnectObject and cleared when the ability tooltip closes.
    /// </summary>
    private List<string> charSpecialtyOfCurGradeListForTooltip;

    //Ability tooltip String Builder
    private StringBuilder m_SBAbilityInfo;

    /// <summary>
    /// Stat block for currentGrade, read by RefreshSelectedCharStatus and
    /// InputSelectedCharMasteryFinalData. Only RefeshTotalUIDataInThisPanel assigns it, so that
    /// method must run before the per-second refresh.
    /// </summary>
    private CharacterStat charAbilData;
    /// <summary>
    /// Grade whose stats are displayed. It is 0 after InitConnectObject, set by SetCurrentGrade,
    /// and cycled from 1 up to FIVE_STAR by OnClickChangeGradeInfo.
    /// </summary>
    private int currentGrade;

    // mastery
    private UIWidget masteryDetailWidget;
    #endregion


    //UI값 계산용 변수	
    private TimeSpan toNormalRemainTime;

    #region GameStarter

    /// <summary>
    /// Resolves each widget by its hierarchy path under this transform and caches it. The paths
    /// must match the prefab exactly: a missing child makes FindChild return null, and the
    /// following .gameObject or GetComponent call then throws. Call this once, after Instance is
    /// set and before any refresh or setter touches these fields.
    /// </summary>
    public void InitConnectObject()
    {
        charSpecialtyOfCurGradeListForTooltip = new List<string>();
        objBtnEnter = transform.FindChild("Btn_YN_Character_Status_Enter").gameObject;
        sprBtnEnter = transform.FindChild("Btn_YN_Character_Status_Enter").GetComponent<UISprite>();
        lbBtnEnter = sprBtnEnter.transform.FindChild("Label_Character_Status_Enter").GetComponent<UILabel>();
        colorPressedBtnEnter = objBtnEnter.GetComponent<UIButtonColor>();

        // Order matters only for the identity check in ActiveTwoBtnByCharStateAndInitYPostion,
        // which hides every group except the one passed in.
        arrBtnByCharState = new GameObject[BTN_STATE_COUNT];
        objBtnStatePromotion = transform.FindChild("Obj_YN_Character_Status_Promotion").gameObject;
        objBtnStatePromotionComplate = transform.FindChild("Obj_YN_Character_Status_Promotion_Complate").gameObject;
        objBtnStateBuy = transform.FindChild("Obj_YN_Character_Status_Buy").gameObject;
        objBtnStateRevival = transform.FindChild("Obj_YN_Character_Status_Revival").gameObject;

        arrBtnByCharState[0] = objBtnStatePromotion;
        arrBtnByCharState[1] = objBtnStatePromotionComplate;
        arrBtnByCharState[2] = objBtnStateBuy;
        arrBtnByCharState[3] = objBtnStateRevival;

        // The sale mark is a child of the buy group, so hiding the buy group also hides the mark
        // whatever its own active flag is.
        objSaleMark = transform.Find("Obj_YN_Character_Status_Buy/SaleMark").gameObject;

        //Promotion_Btn Obj
        lbBtnPromotionGoldPrice = objBtnStatePromotion.transform.FindChild("Btn_Character_Status_PromotionGold/Label_Character_Status_Promotion_Gold_Price").GetComponent<UILabel>();
        lbBtnPromotionGemPrice = objBtnStatePromotion.transform.FindChild("Btn_Character_Status_PromotionGam/Label_Character_Status_Promotion_Gem_Price").GetComponent<UILabel>();

        //Buy_Btn Obj
        lbBtnBuyGoldPrice = objBtnStateBuy.transform.FindChild("Btn_Character_Status_BuyGold/Label_Character_Status_Buy_Gold_Price").GetComponent<UILabel>();
        lbBtnBuyGemPrice = objBtnStateBuy.transform.FindChild("Btn_Character_Status_BuyGem/Label_Character_Status_Buy_Gem_Price").GetComponent<UILabel>();

        // The discount label is found under the sale mark, so the sale mark must be resolved
        // first.
        lbDiscountPercent = objSaleMark.transform.Find("Label").GetComponent<UILabel>();

        //Revival_Btn Obj
        btnRevivalPay = objBtnStateRevival.transform.FindChild("Btn_Character_Status_RevivalPay").GetComponent<UISprite>();
        lbBtnRevivalPay = btnRevivalPay.transform.FindChild("Label_Character_Status_RevivalPay").GetComponent<UILabel>();
        lbRevivalPayPrice = lbBtnRevivalPay.transform.FindChild("Label_Character_Status_RevivalPay_Price").GetComponent<UILabel>();
        lbBtnRevivalPayDisabled = btnRevivalPay.transform.FindChild("Label_Character_Status_RevivalPay_Disabled").GetComponent<UILabel>();

        btnRevivalFree = objBtnStateRevival.transform.FindChild("Btn_Character_Status_RevivalFree").GetComponent<UISprite>();
        lbBtnRevivalFreeCount = btnRevivalFree.transform.FindChild("Label_Character_Status_RevivalFree_Count").GetComponent<UILabel>();
        iconRevivalFree = btnRevivalFree.transform.FindChild("Icon_Character_Status_RevivalFree").GetComponent<UISprite>();

        payCollider = btnRevivalPay.GetComponent<BoxCollider>();

        //cha Status Detail Abillity
        objAbility1 = transform.FindChild("Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_Info_01").gameObject;
        lbAbilityName1 = objAbility1.transform.FindChild("Label_Character_Status_Ability_Info_Name").GetComponent<UILabel>();
        sprAbilityImg1 = objAbility1.transform.FindChild("Icon_Character_Status_Ability_Info").GetComponent<UISprite>();
        ability1_coolTime = objAbility1.transform.FindChild("Sprite_CoolTime/Label").GetComponent<UILabel>();

        objAbility2 = transform.FindChild("Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_Info_02").gameObject;
        lbAbilityName2 = objAbility2.transform.FindChild("Label_Character_Status_Ability_Info_Name").GetComponent<UILabel>();
        sprAbilityImg2 = objAbility2.transform.FindChild("Icon_Character_Status_Ability_Info").GetComponent<UISprite>();
        ability2_coolTime = objAbility2.transform.FindChild("Sprite_CoolTime/Label").GetComponent<UILabel>();

        objTooltipAbility = transform.FindChild("Obj_Character_Status_Ability/Obj_YN_Character_Status_Ability_ToolTip").gameObject;
        lbTootipAbilityName = objTooltipAbility.transform.FindChild("Label_Character_Status_Ability_ToolTip_Name").GetComponent<UILabel>();
        lbTootipAbilityDesc = objTooltipAbility.transform.FindChild("Label_Character_Status_Ability_ToolTip_Dec").GetComponent<UILabel>();

        // The AD, DF, HP and ST paths feed the offence, defence, hp and st fields respectively.
        // Each stat has a min/max label pair and a min/max bar pair.
        label_offence_min = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_AD/Label_Status_AD_Min");
        label_offence_max = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_AD/Label_Status_AD_Max");

        label_defence_min = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_DF/Label_Status_DF_Min");
        label_defence_max = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_DF/Label_Status_DF_Max");

        label_hp_min = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_HP/Label_Status_HP_Min");
        label_hp_max = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_HP/Label_Status_HP_Max");

        label_st_min = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_ST/Label_Status_ST_Min");
        label_st_max = GameUtil.Bind<UILabel>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_ST/Label_Status_ST_Max");

        bar_offence_min = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_AD/Bar_Status_AD/Bar_Status_AD_Min");
        bar_offence_max = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_AD/Bar_Status_AD/Bar_Status_AD_Max");

        bar_defence_min = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_DF/Bar_Status_DF/Bar_Status_DF_Min");
        bar_defence_max = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_DF/Bar_Status_DF/Bar_Status_DF_Max");

        bar_hp_min = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_HP/Bar_Status_HP/Bar_Status_HP_Min");
        bar_hp_max = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_HP/Bar_Status_HP/Bar_Status_HP_Max");

        bar_st_min = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_ST/Bar_Status_ST/Bar_Status_ST_Min");
        bar_st_max = GameUtil.Bind<UIProgressBar>(transform, "Obj_Character_Status_Detail/Obj_Character_Status_Detail_ST/Bar_Status_ST/Bar_Status_ST_Max");

        fitness_obj = transform.FindChild("Obj_Character_Status_Fitness").gameObject;
        fitness_bar_value = GameUtil.Bind<UISprite>(fitness_obj.transform, "Slider_Character_Status_Fitness/Bar_Slider_Character_Status_Fitness");

        grade_btn_label = GameUtil.Bind<UILabel>(transform, "Select_Grade_Button/Select_Grade_Label");

        //전공 숙련도의 게임오브젝트의 1~3까지 생성함
        main_masteries = new Mastery[TEXT_DATA_MAIN_MASTERY_COUNT];
        for (int i = 0; i < TEXT_DATA_MAIN_MASTERY_COUNT; i++)
        {
            main_masteries[i] = new Mastery(i);
        }

        masteryDetailWidget = transform.FindChild("Obj_Character_Status_Detail/Obj_Character_Status_Detail_Mastery_BG").GetComponent<UIWidget>();

        //1~7까지 생성개임
        value_mastery = new UILabel[TEXT_DATA_MASTERY_COUNT];
        // Labels are numbered from 1 in the hierarchy, while the array is 0-based.
        for (int i = 0; i < TEXT_DATA_MASTERY_COUNT; i++)
        {
            value_mastery[i] = GameUtil.Bind<UILabel>(transform, string.Format("Obj_Character_Status_Detail/Obj_Character_Status_Detail_Mastery_BG/Obj_Character_Status_Detail_Masteries/Value_Mastery_{0}", i + 1));
        }
        // Starting at 0 means the first OnClickChangeGradeInfo click shows grade 1.
        currentGrade = 0;
    }

    /// <summary>
    /// Subscribes the shared tab refresh to the three product-manager events, so prices and sale
    /// marks update while the panel is active. OnDisable removes the same three handlers, which
    /// keeps repeated enable cycles from stacking subscriptions.
    /// </summary>
    public void OnEnable()
    {
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.OnUpdateAllProduct += MonoBehaviourInstance<Lobby_UIData_Refresher>.inst.RefreshUIDataInTabCharacterStatus;
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.OnUpdateNewProducts += MonoBehaviourInstance<Lobby_UIData_Refresher>.inst.RefreshUIDataInTabCharacterStatus;
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.OnUpdatePromotions += MonoBehaviourInstance<Lobby_UIData_Refresher>.inst.RefreshUIDataInTabCharacterStatus;
    }

    public void OnDisable()
    {
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.OnUpdateAllProduct -= MonoBehaviourInstance<Lobby_UIData_Refresher>.inst.RefreshUIDataInTabCharacterStatus;
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.OnUpdateNewProducts -= MonoBehaviourInstance<Lobby_UIData_Refresher>.inst.RefreshUIDataInTabCharacterStatus;
        MonoBehaviourInstance<Lobby_Product_Manager>.inst.OnUpdatePromotions -= MonoBehaviourInstance<Lobby_UIData_Refresher>.inst.RefreshUIDataInTabCharacterStatus;
    }
    #endregion


    #region UI Setter
    //캐릭터에 따른 시장 가격 SET
    public void SetProducts(Character character)
    {
        // Hidden first, so that only the not-owned branch with a promoted gem product below turns
        // it back on.
        objSaleMark.SetActive(false);

        //회복중이면 
        if (character.characterStatus == CharacterStatus.DEAD)
        {
            // A dead character gets the recovery product price for its current grade. The gem
            // price is passed as "0", which SetCharBuyProductPrice replaces with the localized
            // free text.
            SetCharBuyProductPrice(GameDB.product.FindCharacterRecover(character.characterClass, (int)character.characterGrade).originalPrice.ToString(), "0");
        }
        

        //구매한 Char일 경우 구매가격 비활성화
        if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsPurchasedCharacter(character))
        {
            //승급이 가능한 캐릭터 일경우 
            if (character.characterStatus == CharacterStatus.NORMAL && character.characterGrade != CharacterGrade.FIVE_STAR)
            {
                // An owned, normal character below five stars gets the enhance product price for
                // its integer grade plus one, with the gem side shown as free.
                SetCharBuyProductPrice(GameDB.product.FindCharacterEnhance(character.characterClass, (int)character.characterGrade+1).originalPrice.ToString(), "0");
            }
        }
        else
        {
            //젬 구매 할인 체크
            ProductConfigCharacter charGemProduct = GameDB.product.FindCharacterGem(character.characterClass);
            string gemPriceStr = charGemProduct.originalPrice.ToString();
            string charProductId = GameDB.product.FindCharacterGem(character.characterClass).productId;

            // With an active promotion the gem text becomes NGUI strike-through markup of the
            // original price followed by the sale price. For example, an original price of 300 and
            // a sale price of 210 give "[s]300[/s] 210", and the badge shows the discount percent.
            if (MonoBehaviourInstance<Lobby_Product_Manager>.inst.IsExistPromotion(charProductId))
            {
                objSaleMark.SetActive(true);
                Product charSaleProduct = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetSaleProduct(charProductId);
                lbDiscountPercent.text = string.Format("-{0}%", charSaleProduct.promotion.discountPercent);
                gemPriceStr = string.Format("[s]{0}[/s] {1}", charGemProduct.originalPrice, charSaleProduct.salePrice);

            }

            // Trial characters skip SetCharBuyProductPrice. The buy labels are written directly,
            // with no "0"-to-free replacement and no button-status refresh.
            if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsTrialChar(character))
            {
                SetPriceFreeTrialForBuy(GameDB.product.FindCharacterGold(character.characterClass).originalPrice.ToString(), gemPriceStr);
            }
            else
            {
                SetCharBuyProductPrice(GameDB.product.FindCharacterGold(character.characterClass).originalPrice.ToString(), gemPriceStr);

            }
        }
    }

    /// <summary>
    /// Maps the selected character's purchase type and status to an EnterBtnStatus and assigns it
    /// through the property, which redraws the button. Owned dead characters get DEAD and trial
    /// dead characters get DEACTIVE (button hidden). Normal characters get ENTERING if they are the
    /// current entry and ENTERABLE otherwise. A status with no case leaves the previous state and
    /// UI unchanged.
    /// </summary>
    public void RefreshEnterBtnByCharStatus()
    {
        switch (LobbyResult.selectedChar.characterPurchaseType)
        {
            case CharacterPurchaseType.FREE:
            case CharacterPurchaseType.PURCHASED:
                //팩토리 커스텀 여부에 따라서 가능여부 체크는..
                switch (LobbyResult.selectedChar.characterStatus)
                {
                    case CharacterStatus.DEAD:
                        Enter_Btn_Status = EnterBtnStatus.DEAD;
                        break;
                    case CharacterStatus.NORMAL:
                        if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsEnterChar(LobbyResult.selectedChar))
                        {
                            Enter_Btn_Status = EnterBtnStatus.ENTERING;
                        }
                        else
                        {
                            Enter_Btn_Status = EnterBtnStatus.ENTERABLE;
                        }
                        break;
                }
                break;
            case CharacterPurchaseType.TRIAL:
                //trial중일때 캐릭 정상
                switch (LobbyResult.selectedChar.characterStatus)
                {
                    case CharacterStatus.DEAD:
                        Enter_Btn_Status = EnterBtnStatus.DEACTIVE;
                        break;
                    case CharacterStatus.NORMAL:
                        if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsEnterChar(LobbyResult.selectedChar))
                        {
                            Enter_Btn_Status = EnterBtnStatus.ENTERING;
                        }
                        else
                        {
                            Enter_Btn_Status = EnterBtnStatus.ENTERABLE;
                        }
                        break;
                }
                break;
            case CharacterPurchaseType.NONE:
                Enter_Btn_Status = EnterBtnStatus.NONE;
                break;
        }
    }

    /// <summary>
    /// Setting this redraws the enter button. The press-colour effect is re-enabled on every set
    /// and then turned off for DEAD and ENTERING, so those states show no tap feedback. DEACTIVE
    /// only hides the object and leaves its last label and sprite in place.
    /// </summary>
    public EnterBtnStatus Enter_Btn_Status
    {
        get
        {
            return eEnterBtnStatus;
        }
        set
        {
            eEnterBtnStatus = value;
            colorPressedBtnEnter.enabled = true;

            switch (eEnterBtnStatus)
            {
                case EnterBtnStatus.DEACTIVE:
                    if (objBtnEnter.activeSelf)
                    {
                        objBtnEnter.SetActive(false);
                    }
                    break;
                case EnterBtnStatus.DEAD:
                    if (!objBtnEnter.activeSelf)
                    {
                        objBtnEnter.SetActive(true);
                    }
                    lbBtnEnter.text = LocalizationDB.Dynamic("회복 단계부터\\n출전이 가능합니다.");
                    sprBtnEnter.spriteName = ENTER_BTN_SPRITE_NAME_DEACTIVATE;
                    colorPressedBtnEnter.enabled = false;
                    break;
                case EnterBtnStatus.ENTERABLE:
                    if (!objBtnEnter.activeSelf)
                    {
                        objBtnEnter.SetActive(true);
                    }
                    lbBtnEnter.text = LocalizationDB.Dynamic("출전하기");
                    sprBtnEnter.spriteName = ENTER_BTN_SPRITE_NAME_ACTIVATE;
                    break;
                case EnterBtnStatus.ENTERING:
                    if (!objBtnEnter.activeSelf)
                    {
                        objBtnEnter.SetActive(true);
                    }
                    lbBtnEnter.text = LocalizationDB.Dynamic("출전중");
                    sprBtnEnter.spriteName = ENTER_BTN_SPRITE_NAME_DEACTIVATE;
                    colorPressedBtnEnter.enabled = false;
                    break;
                case EnterBtnStatus.NONE:
                    if (!objBtnEnter.activeSelf)
                    {
                        objBtnEnter.SetActive(true);
                    }
                    lbBtnEnter.text = LocalizationDB.Dynamic("출전불가");
                    sprBtnEnter.spriteName = ENTER_BTN_SPRITE_NAME_DEACTIVATE;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Same mapping as RefreshEnterBtnByCharStatus, but for the button groups: owned and trial
    /// characters each split into dead and normal, and unowned characters go to NONE. Statuses
    /// without a case leave Two_Btn_Status unchanged.
    /// </summary>
    public void RefreshTwoBtnByCharStatus()
    {
        switch (LobbyResult.selectedChar.characterPurchaseType)
        {
            case CharacterPurchaseType.FREE:
            case CharacterPurchaseType.PURCHASED:
                switch (LobbyResult.selectedChar.characterStatus)
                {
                    case CharacterStatus.DEAD:
                        Two_Btn_Status = TwoBtnStatus.PURCHASED_DEAD;
                        break;
                    case CharacterStatus.NORMAL:
                        Two_Btn_Status = TwoBtnStatus.PURCHASED_NORMAL;
                        break;
                }
                break;
            case CharacterPurchaseType.TRIAL:
                switch (LobbyResult.selectedChar.characterStatus)
                {
                    case CharacterStatus.DEAD:
                       Two_Btn_Status = TwoBtnStatus.TRIAL_DEAD;
                        break;
                    case CharacterStatus.NORMAL:
                        Two_Btn_Status = TwoBtnStatus.TRIAL_NORMAL;
                        break;
                }
                break;
            case CharacterPurchaseType.NONE:
                 Two_Btn_Status = TwoBtnStatus.NONE;
                break;
        }
    }

    /// <summary>
    /// Setting this shows one button group through ActiveTwoBtnByCharStateAndInitYPostion and
    /// toggles the fitness bar, which only PURCHASED_NORMAL shows. An owned normal character at
    /// five stars gets the promotion-complete group instead of the promotion group. TRIAL_DEAD is
    /// the only case with two groups visible: revival at the original height and buy moved down to
    /// the bottom position.
    /// </summary>
    public TwoBtnStatus Two_Btn_Status
    {
        get
        {
            return eTwoBtnStatus;
        }
        set
        {
            eTwoBtnStatus = value;

            switch (eTwoBtnStatus)
            {
                case TwoBtnStatus.PURCHASED_DEAD:
                    ActiveTwoBtnByCharStateAndInitYPostion(objBtnStateRevival);
                    fitness_obj.SetActive(false);
                    break;
                case TwoBtnStatus.PURCHASED_NORMAL:
                    //승급 완료된 캐릭터인 경우 승급 완료 표시
                    if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsFiveGradeChar(LobbyResult.selectedChar))
                    {
                        ActiveTwoBtnByCharStateAndInitYPostion(objBtnStatePromotionComplate);
                    }
                    else
                    {
                        ActiveTwoBtnByCharStateAndInitYPostion(objBtnStatePromotion);
                    }
                    fitness_obj.SetActive(true);
                    break;
                case TwoBtnStatus.TRIAL_DEAD:
                    ActiveTwoBtnByCharStateAndInitYPostion(objBtnStateRevival);
                    ChangePosTwoBtn(false, objBtnStateBuy);
                    fitness_obj.SetActive(false);
                    break;
                case TwoBtnStatus.TRIAL_NORMAL:
                    ActiveTwoBtnByCharStateAndInitYPostion(objBtnStateBuy);
                    fitness_obj.SetActive(false);
                    break;
                case TwoBtnStatus.NONE:
                    ActiveTwoBtnByCharStateAndInitYPostion(objBtnStateBuy);
                    ChangePosTwoBtn(true, objBtnStateBuy);
                    fitness_obj.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }

    //캐릭터 상태에 따른 버튼 2개 중 1개 활성화 및 다른 버튼 상단으로 이동
    private void ActiveTwoBtnByCharStateAndInitYPostion(GameObject _activeBtnObj)
    {
        // Every group, shown or not, is reset to the original Y, which undoes any earlier move to
        // the bottom by ChangePosTwoBtn. The match is by reference, so an object that is not in
        // the array hides all four groups.
        for (byte i = 0; i < BTN_STATE_COUNT; i++)
        {
            if(arrBtnByCharState[i] == _activeBtnObj)
            {
                arrBtnByCharState[i].SetActive(true);
            }
            else
            {
                arrBtnByCharState[i].SetActive(false);
            }              
            arrBtnByCharState[i].transform.localPosition = new Vector2(arrBtnByCharState[i].transform.localPosition.x, ATIVE_TWO_BTN_ORIGIN_POSITION_Y);
        }
    }

    //같은 줄 2개 버튼 Y위치 변경 (상단 <-> 하단)
    private void ChangePosTwoBtn(bool IsOriginPostion, GameObject _activeBtnObj)
    {
        //지정된 버튼이 비활성화일때 활성화
        if (!_activeBtnObj.activeSelf) _activeBtnObj.SetActive(true);

        //원래 버튼 Y포지션을 사용해야하는지 하단 Y위치를 사용해야하는지 판단
        if (IsOriginPostion)
        {
            _activeBtnObj.transform.localPosition = new Vector2(_activeBtnObj.transform.localPosition.x, ATIVE_TWO_BTN_ORIGIN_POSITION_Y);
        }
        else
        {
            _activeBtnObj.transform.localPosition = new Vector2(_activeBtnObj.transform.localPosition.x, ATIVE_TWO_BTN_BOTTOM_POSITION_Y);
        }
    }

    /// <summary>
    /// Only stores the grade; the panel shows it after the next RefeshTotalUIDataInThisPanel.
    /// </summary>
    public void SetCurrentGrade(int grade)
    {
        currentGrade = grade;
    }

    /// <summary>
    /// Full refresh. The stat block for currentGrade is fetched first because the status and
    /// mastery sections read charAbilData. RefreshTwoBtnByCharStatus runs before the revival price
    /// update because that method switches on the Two_Btn_Status it stores.
    /// </summary>
    public void RefeshTotalUIDataInThisPanel()
    {
        charAbilData = LobbyResult.selectedChar.CharData.GetSelectLevelAbilityData(currentGrade);
        SetCharacterGradeButton(currentGrade);
        RefreshSelectedCharTitle();
        RefreshSelectedCharStatus();
        RefreshSelectedCharMasteryData();
        RefreshSelectedCharFitness();
        RefreshSelectedCharAbility();
        RefreshTwoBtnByCharStatus();
        RefreshTwoBtnRecoverPrcieByCharStatusPerSecond();
        RefreshEnterBtnByCharStatus();
    }

    //선택된 캐릭터 타이틀 명시적 갱신
    public void RefreshSelectedCharTitle()
    {
        // Pushes the title into Lobby_Tab_Character as "Name : Title".
        Lobby_Tab_Character.Instance.Selected_Char_Name_Title = string.Format("{0} : {1}", LobbyResult.selectedChar.CharData.Name, LobbyResult.selectedChar.CharData.Title);
    }
    
    //선택된 캐릭터 숙련도 명시적 갱신
    public void RefreshSelectedCharMasteryData()
    {
        InputSelectedCharMasteryFinalData();
    }

    //선택된 캐릭터 특성 5등급
    public void RefreshSelectedCharAbility()
    {
        // Names and icons are laid out first, then greyed out for unowned characters.
        SetUpAbilityCountAndLevelByFiveGrade();
        SetUpAbilityCountAndLevelByCurGrade();
    }
    
    /// <summary>
    /// Trial characters and grade NONE show an empty bar, and five stars a full one. Other grades
    /// fill to enhanceExp divided by that grade's maximum in GlobalConfig.arrMaxFitness, indexed by
    /// the grade's integer value minus one. For example, a maximum of 20 with enhanceExp 5 gives
    /// 1/20 * 5 = 0.25.
    /// </summary>
    public void RefreshSelectedCharFitness()
    {
        if (LobbyResult.selectedChar.characterPurchaseType == CharacterPurchaseType.TRIAL)
        {
            fitness_bar_value.fillAmount = 0;
        }
        else
        {
            switch (LobbyResult.selectedChar.characterGrade)
            {
                case CharacterGrade.NONE:
                    fitness_bar_value.fillAmount = 0;
                    break;
                case CharacterGrade.FIVE_STAR:
                    fitness_bar_value.fillAmount = 1;
                    break;
                default:
                    fitness_bar_value.fillAmount = (1.0f / GlobalConfig.arrMaxFitness[(int)LobbyResult.selectedChar.characterGrade - 1]) * (float)LobbyResult.selectedChar.enhanceExp;
                    break;
            }
        }
    }

    /// <summary>
    /// Per-second update. RefreshRechargeAd runs before RefreshTwoBtnByCharStatus, so it decides
    /// using the previous tick's Two_Btn_Status. The stat labels reuse the charAbilData cached by
    /// the last full refresh.
    /// </summary>
    public void RefeshUIDataInThisPanelPerSecond()
    {
        RefreshRechargeAd();
        RefreshSelectedCharStatus();
        RefreshTwoBtnByCharStatus();
        RefreshEnterBtnByCharStatus();
        RefreshTwoBtnRecoverPrcieByCharStatusPerSecond();
    }

    /// <summary>
    /// Only the dead statuses recompute the revival gold price from the time left until the
    /// character returns to normal: (int)(((seconds / 3600 * 1.1) + 1) * 50 + 45). Two hours left
    /// gives (2 * 1.1 + 1) * 50 + 45 = 205, and zero left gives 95. The price is stored in
    /// LobbyResult.recoverProductGoldPrice as well as displayed. RefreshTwoButtonUI runs for every
    /// status.
    /// </summary>
    public void RefreshTwoBtnRecoverPrcieByCharStatusPerSecond()
    {
        switch (Two_Btn_Status)
        {
            case TwoBtnStatus.PURCHASED_DEAD:
            case TwoBtnStatus.TRIAL_DEAD:
                //회복 비용 갱신
                toNormalRemainTime = LobbyResult.GetToNormalAtTheTime(LobbyResult.selectedChar.characterClass) - DateTime.Now;
                LobbyResult.recoverProductGoldPrice = (int)(((toNormalRemainTime.TotalSeconds / 3600.0 * 1.1f) + 1) * 50 + 45);
                lbRevivalPayPrice.text = LobbyResult.recoverProductGoldPrice.ToString();
                lbBtnRevivalPay.text = LocalizationDB.Dynamic("부활");

                // Once less than a second remains, the local character is switched to NORMAL
                // without a server call. The next RefreshTwoBtnByCharStatus and
                // RefreshEnterBtnByCharStatus then move the buttons out of the dead layout.
                if (toNormalRemainTime.TotalSeconds < 1 && LobbyResult.selectedChar.characterStatus != CharacterStatus.NORMAL)
                {
                    LobbyResult.selectedChar.characterStatus = CharacterStatus.NORMAL;
                }

                break;
        }

        RefreshTwoButtonUI();
    }
    //광고 1초마다 카운트
    public void RefreshRechargeAd()
    {
        // Ad recharge is checked only in the dead states, where the revival group is shown; NONE
        // and the normal states skip it.
        switch (Two_Btn_Status)
        {
            case TwoBtnStatus.NONE:
            case TwoBtnStatus.PURCHASED_NORMAL:
            case TwoBtnStatus.TRIAL_NORMAL:
                break;
            default:
                MonoBehaviourInstance<Lobby_Data_Checker>.inst.CheckRemainRechargeAd();
                break;
        }
    }

    //Ui값 세팅
    private void RefreshTwoButtonUI(int _goldPrice = 0)
    {
        //초식 리그면
        if (BlackSurvival.Model.LeagueExtension.IsHerbivoreLeague(LobbyResult.user.league))
        {
            // Herbivore league: the paid button is disabled and reskinned from the second lobby
            // atlas, and the free button gets the ampoule look with its collider enabled. This
            // check comes before the assistant timer, so it wins when both apply.
            lbBtnRevivalPay.gameObject.SetActive(false);
            lbBtnRevivalPayDisabled.gameObject.SetActive(true);
            payCollider.enabled = false;
            lbBtnRevivalPayDisabled.text = LocalizationDB.Dynamic("초식 리그\\n유저입니다.");
            btnRevivalPay.atlas = Resources.Load("Atlas/LobbyUI_2nd", typeof(UIAtlas)) as UIAtlas;
            btnRevivalPay.spriteName = "Lobby_CharDetail_Icon_Eatgrass";

            btnRevivalFree.spriteName = "Lobby_Shop_CharDetail_Btn_03";
            iconRevivalFree.spriteName = "Common_Icon_Ampoule";

            lbBtnRevivalFreeCount.text = LocalizationDB.Dynamic("무료");

            btnRevivalFree.GetComponent<BoxCollider>().enabled = true;

        }
        //보조 연구원이면
        else if (LobbyResult.user.reviveTimerRemainSeconds > 0)
        {
            // An active revive timer (reviveTimerRemainSeconds above zero) gives the same layout,
            // with the assistant icon and text instead.
            lbBtnRevivalPay.gameObject.SetActive(false);
            lbBtnRevivalPayDisabled.gameObject.SetActive(true);
            payCollider.enabled = false;
            lbBtnRevivalPayDisabled.text = LocalizationDB.Dynamic("보조 연구원을\\n고용중입니다.");
            btnRevivalPay.atlas = Resources.Load("Atlas/LobbyUI_2nd", typeof(UIAtlas)) as UIAtlas;
            btnRevivalPay.spriteName = "Lobby_CharDetail_Icon_Assistance";

            btnRevivalFree.spriteName = "Lobby_Shop_CharDetail_Btn_03";
            iconRevivalFree.spriteName = "Common_Icon_Ampoule";

            lbBtnRevivalFreeCount.text = LocalizationDB.Dynamic("무료");

            btnRevivalFree.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            //보조 연구원 때문에 바뀌었던게 되돌아 감.
            if (btnRevivalPay.atlas.name.Equals("LobbyUI_2nd"))
            {
                // Switching back only when the atlas is the second one avoids a Resources.Load on
                // every per-second call.
                btnRevivalPay.atlas = Resources.Load("Atlas/LobbyUI_1st", typeof(UIAtlas)) as UIAtlas;
            }

            lbBtnRevivalPay.gameObject.SetActive(true);
            lbBtnRevivalPayDisabled.gameObject.SetActive(false);
            payCollider.enabled = true;
            btnRevivalPay.spriteName = "Lobby_Shop_CharDetail_Btn_01";

            btnRevivalFree.spriteName = "Lobby_Shop_CharDetail_Btn_04";
            iconRevivalFree.spriteName = "Common_Icon_Film";
            // The count label shows remaining and maximum views, such as 3/10, or the recharge
            // countdown text once no views remain.
            if (LobbyResult.user.GetRemainAdViewCount() <= 0)
            {
                btnRevivalFree.GrayScale(true);
                lbBtnRevivalFreeCount.text = MonoBehaviourInstance<Lobby_Data_Checker>.inst.GetCharRechargeAdButtonText(LobbyResult.user.AdRechargeTime());
            }
            else
            {
                btnRevivalFree.GrayScale(false);
                lbBtnRevivalFreeCount.text = string.Format("{0}/{1}", LobbyResult.user.GetRemainAdViewCount(), LobbyResult.user.maxAdViewCount);
            }

            // IsAvailableAd is applied last, so its grayscale choice overrides the one made from
            // the remaining count just above, and it alone sets the collider.
            if (!LobbyResult.user.IsAvailableAd())
            {
                btnRevivalFree.GrayScale(true);
                btnRevivalFree.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                btnRevivalFree.GrayScale(false);
                btnRevivalFree.GetComponent<BoxCollider>().enabled = true;
            }               
        }
    }

    /// <summary>
    /// Writes product prices into whichever group the current status shows. A price of exactly "0"
    /// is replaced with the localized free text. The branch is chosen from
    /// LobbyResult.selectedChar, not from the Character passed to SetProducts. Five-star owned
    /// characters keep their promotion labels unchanged, and the dead statuses put the gold price
    /// into the revival label and redraw the revival buttons.
    /// </summary>
    private void SetCharBuyProductPrice(string _goldPrice, string _gemPrice)
    {
        if (_goldPrice.Equals("0"))
            _goldPrice = LocalizationDB.Dynamic("무료");

        if (_gemPrice.Equals("0"))
            _gemPrice = LocalizationDB.Dynamic("무료");
            
        // Recomputing the status here means SetProducts can run before the per-second refresh and
        // still reach the right labels.
        RefreshTwoBtnByCharStatus();

        Debug.Log("[Char_Status] SetCharBuyProductPrice | Two_Btn_Status =" + Two_Btn_Status);

        switch (Two_Btn_Status)
        {
            case TwoBtnStatus.PURCHASED_NORMAL:
                //승급완료된 캐릭일 경우 구매 버튼 가격 변경 안함
                if (!MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsFiveGradeChar(LobbyResult.selectedChar))
                {
                    lbBtnPromotionGoldPrice.text = _goldPrice;
                    lbBtnPromotionGemPrice.text = _gemPrice;
                }
                break;
            case TwoBtnStatus.NONE:
            case TwoBtnStatus.TRIAL_NORMAL:
                lbBtnBuyGoldPrice.text = _goldPrice;
                lbBtnBuyGemPrice.text = _gemPrice;
                break;
            case TwoBtnStatus.PURCHASED_DEAD:
            case TwoBtnStatus.TRIAL_DEAD:
                // The per-second update overwrites this label with the time-based price on its
                // next tick.
                lbRevivalPayPrice.text = _goldPrice;
                RefreshTwoButtonUI();
                break;
        }
    }
    /// <summary>
    /// Fills the buy labels exactly as given, so a gem price carrying sale markup is written
    /// unchanged.
    /// </summary>
    private void SetPriceFreeTrialForBuy(string _goldPrice, string _gemPrice)
    {
        lbBtnBuyGoldPrice.text = _goldPrice;
        lbBtnBuyGemPrice.text = _gemPrice;
    }

    /// <summary>
    /// Min labels come from the base values and max labels from the Max properties, each truncated
    /// toward zero before display. The bars divide the same truncated integers by 70 for offence
    /// and defence and by 270 for health and stamina. For example, a health of 200.9 shows "200"
    /// and a bar value of 200 / 270 ≈ 0.74.
    /// </summary>
    public void RefreshSelectedCharStatus()
    {
        //UI데이터 갱신
        label_offence_min.text = string.Format("{0}", (int)Math.Truncate(charAbilData.offence));
        label_offence_max.text = string.Format("{0}", (int)Math.Truncate(charAbilData.MaxOffence));

        label_defence_min.text = string.Format("{0}", (int)Math.Truncate(charAbilData.defence));
        label_defence_max.text = string.Format("{0}", (int)Math.Truncate(charAbilData.MaxDefence));

        label_hp_min.text = string.Format("{0}", (int)Math.Truncate(charAbilData.health));
        label_hp_max.text = string.Format("{0}", (int)Math.Truncate(charAbilData.MaxHeath));

        label_st_min.text = string.Format("{0}", (int)Math.Truncate(charAbilData.stamina));
        label_st_max.text = string.Format("{0}", (int)Math.Truncate(charAbilData.MaxStamina));

        //UI값에 따른 바 갱신
        bar_offence_min.value = ((int)Math.Truncate(charAbilData.offence)) / MAX_AD_DF_VALUE;
        bar_offence_max.value = ((int)Math.Truncate(charAbilData.MaxOffence)) / MAX_AD_DF_VALUE;

        bar_defence_min.value = ((int)Math.Truncate(charAbilData.defence)) / MAX_AD_DF_VALUE;
        bar_defence_max.value = ((int)Math.Truncate(charAbilData.MaxDefence)) / MAX_AD_DF_VALUE;

        bar_hp_min.value = ((int)System.Math.Truncate(charAbilData.health)) / MAX_HP_ST_VALUE;
        bar_hp_max.value = ((int)System.Math.Truncate(charAbilData.MaxHeath)) / MAX_HP_ST_VALUE;

        bar_st_min.value = ((int)System.Math.Truncate(charAbilData.stamina)) / MAX_HP_ST_VALUE;
        bar_st_max.value = ((int)System.Math.Truncate(charAbilData.MaxStamina)) / MAX_HP_ST_VALUE;
    }

    /// <summary>
    /// Passes the grade number into the localized star-grade format.
    /// </summary>
    public void SetCharacterGradeButton(int grade)
    {
        grade_btn_label.text = LocalizationDB.StringFormat("별등급", grade);
    }

    //캐릭터 소지자 숙련도를 설정해준다
    private void InputSelectedCharMasteryFinalData()
    {
        // Walks the main familiarity keys in the dictionary's enumeration order into at most three
        // slots. When there are more than three entries and RANDOM is one of them, slot 2 is
        // rewritten with RANDOM on every pass, so it ends as RANDOM: keys A, B, C and RANDOM give
        // A, B, RANDOM.
        var mainFamiliarities = charAbilData.FindMainFamiliarities();
        var index = 0;

        foreach (var type in mainFamiliarities.Keys)
        {
            //공격타입이 조건에 부합하는지 index는 0~2이기에 3만 체크 하면된다
            if(index >= TEXT_DATA_MAIN_MASTERY_COUNT)
            {
                break;
            }
            //0~2 숙련도
            main_masteries[index].Set(type, (int)mainFamiliarities[type]);

            //랜덤이면 숙련도3개 이상인 7번째 숙련도에서 우태를 체크 그렇기에 인덱스를 수정해서 6번 Set해준다
            if (mainFamiliarities.Count > TEXT_DATA_MAIN_MASTERY_COUNT && mainFamiliarities.ContainsKey(WeaponType.RANDOM) == true)
            {
                main_masteries[2].Set(WeaponType.RANDOM, (int)mainFamiliarities[WeaponType.RANDOM]);
            }

            ++index;
        }

        //숙련도가 3개 이하일시 숙련도 좌우 UI는 서있는상태로 남아있기에 해당 부분 처리를 해준다
        if (index < TEXT_DATA_MAIN_MASTERY_COUNT)
        {
            // With two main familiarities only slot 2 is hidden. Filled slots were shown again by
            // Mastery.Set, so slots hidden for an earlier character do not stay hidden.
            for (int i = index; i < main_masteries.Length; i++)
            {
                main_masteries[i].SetActive(false);
            }
        }

        //텍스트 7개에 숙련도 수치를 입력해준다
        for (int i = 0; i < charAbilData.Familiarities.Count; i++)
        {
            // Values are truncated to int; labels past the list's count keep their previous text.
            value_mastery[i].text = string.Format("{0}", (int)charAbilData.Familiarities[i]);
        }
    }

    //캐릭터 오브젝트에 5변경 특성을 셋팅
    private void SetUpAbilityCountAndLevelByFiveGrade()
    {
        // Both ability rows start hidden, so a character with one specialty shows one row and a
        // character with none shows neither. Row 1 is turned on for any specialty and row 2 from
        // the second one on. Any index above 0 is written into the second row.
        objAbility1.SetActive(false);
        objAbility2.SetActive(false);

        for (int i = 0; i < LobbyResult.selectedChar.CharData.specialties.Count; i++)
        {
            //두번째 특성이 true일경우 1번째 특성도 true
            if (i >= 1)
            {
                objAbility2.SetActive(true);
            }

            //첫번째 특성 true
            objAbility1.SetActive(true);

            //UI Set
            SetupAbilityImgAndNameByFiveGrade(i, LobbyResult.selectedChar.CharData.specialties[i]);
        }
    }

    //캐릭터 특성의 레벨에 스프라이트를 셋팅
    private void SetUpAbilityCountAndLevelByCurGrade()
    {
        //미보유면 회색 표시
        if(LobbyResult.selectedChar.characterPurchaseType == CharacterPurchaseType.NONE)
        {
            // Unowned characters get greyed ability icons; every other purchase type shows them in
            // colour.
            SetupAbilityLevelIconByCurGrade(false);
        }
        else
        {
            SetupAbilityLevelIconByCurGrade(true);
        }
    }

    /// <summary>
    /// Fills one ability row from GameDB.specialty. An empty condition text hides the cooldown
    /// badge (the label's parent). Otherwise every non-digit character is stripped and the digits
    /// are passed into the localized seconds format, so "Cooldown 12 sec" becomes "12".
    /// </summary>
    private void SetupAbilityImgAndNameByFiveGrade(int _abilityNumb, Specialty skillCode)
    {
        SpecialtyData data = GameDB.specialty.Find(skillCode);

        if (_abilityNumb == 0)
        {
            lbAbilityName1.text = data.GetTooltipName();
            sprAbilityImg1.spriteName = data.GetIconSprite();

            if (string.IsNullOrEmpty(data.GetDescCondition()))
            {
                ability1_coolTime.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                if (!ability1_coolTime.transform.parent.gameObject.activeSelf)
                {
                    ability1_coolTime.transform.parent.gameObject.SetActive(true);
                }
                ability1_coolTime.text = LocalizationDB.StringFormat("{0:N0}초", Regex.Replace(data.GetDescCondition(), @"\D", string.Empty));
            }
        }
        else
        {
            lbAbilityName2.text = data.GetTooltipName();
            sprAbilityImg2.spriteName = data.GetIconSprite();

            if (string.IsNullOrEmpty(data.GetDescCondition()))
            {
                ability2_coolTime.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                if (!ability2_coolTime.transform.parent.gameObject.activeSelf)
                {
                    ability2_coolTime.transform.parent.gameObject.SetActive(true);
                }
                ability2_coolTime.text = LocalizationDB.StringFormat("{0:N0}초", Regex.Replace(data.GetDescCondition(), @"\D", string.Empty));
            }
        }
    }

    /// <summary>
    /// Both icons are greyed or restored together, even when the second row is hidden.
    /// </summary>
    private void SetupAbilityLevelIconByCurGrade(bool isEnabled)
    {
        sprAbilityImg1.GrayScale(!isEnabled);
        sprAbilityImg2.GrayScale(!isEnabled);
    }	

    #endregion

    /////////////EventListner


    #region ButtonEvent
    /////////// Character status  => etc ///////////////////

    public void OnClickChangeGradeInfo()
    {
        // Cycles the displayed grade. At FIVE_STAR the value resets to 0 and the increment below
        // makes it 1; otherwise it moves up by one. The whole panel is then rebuilt for that
        // grade.
        if (currentGrade == (int)CharacterGrade.FIVE_STAR) currentGrade = 0;
        currentGrade++;
        RefeshTotalUIDataInThisPanel();
    }
    /// <summary>
    /// Precondition: _toolTipNumb is a valid index into specialties; ToolTip1 passes 0 and ToolTip2
    /// passes 1. The tooltip object is only activated, so its labels are overwritten on each call.
    /// </summary>
    private void OnClickShowAbilityTooltip(int _toolTipNumb)
    {
        lbTootipAbilityName.text = GameDB.specialty.GetName(LobbyResult.selectedChar.CharData.specialties[_toolTipNumb]);
        lbTootipAbilityDesc.text = GameDB.specialty.GetDesc(LobbyResult.selectedChar.CharData.specialties[_toolTipNumb]);
        if (!objTooltipAbility.activeSelf) objTooltipAbility.SetActive(true);
    }

    /// <summary>
    /// Sets the back-key state to CLOSE, empties the list, and fades out the parent of the clicked
    /// object. The FadeControl is added on first use, so later closes reuse the same component.
    /// </summary>
    private void OnClickCloseAbilityTooltip(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);

        GlobalData.BackKeyStatusInScence = BackKeyStatus.CLOSE;

        //Fade시 튕기던 현상에 대한 테스트 (charSpecialtyOfCurGradeListForTooltip.Clear(); 조사)
        if (charSpecialtyOfCurGradeListForTooltip.Count > 0)
        {
            charSpecialtyOfCurGradeListForTooltip.Clear();
        }

        if (_gameObj.transform.parent.GetComponent<FadeControl>() == null)
        {
            _gameObj.transform.parent.gameObject.AddComponent<FadeControl>();
        }

        _gameObj.transform.parent.GetComponent<FadeControl>().FadeOut();
    }

    /// <summary>
    /// Plain storage with no side effects. OnClickCharacterStatus can set it twice in one click:
    /// first to Revival_Free, then to Revival_Free_Ad when the ad path is taken.
    /// </summary>
    public RecoverProductStatus Selected_Recovery_Prdouct_Status
    {
        get
        {
            return eRecoverProductStatus;
        }
        set
        {
            eRecoverProductStatus = value;
        }
    }

    //캐릭터 회복용 에니메이션
    public void ShowRecoverAni()
    {
        // Order: the recovery panel is shown, any open popup is closed, then the animation starts.
        MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Ani_Recover.Instance.gameObject);

        if (PopUpControl.inst.IsOpen())
        {
            PopUpControl.inst.ClosePopUp();
        }

        Lobby_Ani_Recover.Instance.StartRecoveryAni();
    }

    /// <summary>
    /// Confirmation handler for the recovery popup. Gold and free revival both buy the same
    /// recovery product for the character's class and current grade, then apply the returned
    /// character through UpdateCharacterStatus. The ad path is refused with a blocking popup while
    /// a match search is waiting; otherwise AdManager playback starts. A None status does nothing.
    /// </summary>
    public void OnClickRecoveryPopUpYes()
    {
        switch (Selected_Recovery_Prdouct_Status)
        {
            case RecoverProductStatus.Revival_Gold:
            case RecoverProductStatus.Revival_Free:
                ProductConfigCharacter configCharater = GameDB.product.FindCharacterRecover(LobbyResult.selectedChar.characterClass, (int)LobbyResult.selectedChar.characterGrade);
                MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(configCharater, (result) =>
                   {
                       UpdateCharacterStatus(result.purchaseResult.character);
                   }
                );
                break;
            case RecoverProductStatus.Revival_Free_Ad:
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
    /// Runs the ad-view reward request as a coroutine on this component, so the request stops if
    /// this object is deactivated.
    /// </summary>
    public void AdViewRecovery()
    {
        StartCoroutine(RequestAdViewRecovery());
    }

    /// <summary>
    /// Shows the loading overlay, waits for the AdView request, then hides the overlay before
    /// reading the result. A null result from ApiRequestHandler.Process leaves the user and
    /// character unchanged. The using block disposes the request when done.
    /// </summary>
    private IEnumerator RequestAdViewRecovery()
    {
        MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
        using (var req = UserApi.AdView(LobbyResult.selectedChar.characterClass))
        {
            // The request is itself yielded as a coroutine, so processing resumes only after the
            // response arrives.
            yield return StartCoroutine(req);
            var result = ApiRequestHandler.Process<UserApi.AdResult>(req);
            MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();

            ArchLogger.Log(req.ResponseText);

            if (result != null)
            {
                // The user is replaced before the character, so the refreshes that
                // UpdateCharacterStatus triggers read the new user data, including ad counts.
                LobbyResult.SetUser(result.user);
                UpdateCharacterStatus(result.character);
            }
        }
    }

    /// <summary>
    /// Applies a character returned by the server. If it is the current entry, the entry copy and
    /// the main picture frame are updated first. It then becomes the selected character, the tab
    /// and currency are refreshed, and the recovery animation is shown.
    /// </summary>
    private void UpdateCharacterStatus(Character character)
    {
        //변경된 캐릭터일 경우
        if (MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsEnterChar(character.characterNum))
        {
            LobbyResult.SetEnterCharacterFromServer(character);
            MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
        }

        LobbyResult.SetSelctedCharacter(character);
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();

        MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Lobby_Ani_Recover.Instance.gameObject);
        // ShowRecoverAni shows the same panel again, closes any popup, and starts the animation.
        Lobby_Tab_Character_Status.Instance.ShowRecoverAni();
    }

    /// <summary>
    /// Buys the selected character with gems using its class's gem product; the purchase callback
    /// runs UpdatePurchasedCharacter.
    /// </summary>
    public void BuyChar_GEM()
    {
        var t_info = GameDB.product.FindCharacterGem(LobbyResult.selectedChar.characterClass);

        MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(t_info, (result) =>
        {
            UpdatePurchasedCharacter(result);
        });
    }

    /// <summary>
    /// Gold counterpart of BuyChar_GEM, using the class's gold product.
    /// </summary>
    public void BuyChar_GOLD()
    {
        var t_info = GameDB.product.FindCharacterGold(LobbyResult.selectedChar.characterClass);

        MonoBehaviourInstance<Lobby_Product_Manager>.inst.PurchaseItem(t_info, (result) =>
        {
            UpdatePurchasedCharacter(result);
        });
    }

    /// <summary>
    /// After a purchase the bought character becomes active, selected and entered, in that order.
    /// The tab, main picture frame and currency are then refreshed and the reward popup is shown.
    /// activeCharacterNum is set locally from the result.
    /// </summary>
    private void UpdatePurchasedCharacter(ProductApi.PurchaseResult result)
    {
        //캐릭터 구매시 해당 캐릭터로 활성화
        LobbyResult.user.activeCharacterNum = result.purchaseResult.character.characterNum;
        LobbyResult.SetSelctedCharacter(result.purchaseResult.character);
        LobbyResult.SetEnterCharacterFromServer(result.purchaseResult.character);                
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();

        //캐릭터 메인 부각 패널도 갱신
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainCurrency();

        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN_READY);

        PopUpControl.inst.RewardPopup(
            LocalizationDB.Dynamic("알림"),
            LocalizationDB.Dynamic("캐릭터를 구매했습니다."),
            PopupImageFormat.CHARACTER,
            result.purchaseResult.character.characterClass,
            string.Empty,
            true
        );
    }

    /// <summary>
    /// Routes every click: the key that StringUtil.GetLastIndexString derives from the clicked
    /// object's name selects the action, and an unmatched key does nothing. The back-key state is
    /// reset to NONE on every click.
    /// </summary>
    private void OnClickCharacterStatus(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;

        switch (StringUtil.GetLastIndexString(_gameObj.name))
        {

            case "Enter":
                //미확보된 캐릭터이거나 엔트리에 속한 캐릭터이거나 출전 가능 상태가 아니라면
                if (!MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsEnterChar(LobbyResult.selectedChar.characterNum)
                    && MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsPlayableChar(LobbyResult.selectedChar)   //시장에서 Trial 일 경우 player Hash에도 들어있지 않기에 체크안함
                    && MonoBehaviourInstance<Lobby_Data_Checker>.Instance.IsEnterableStatus(LobbyResult.selectedChar)
                    )

                {
                    // When the request succeeds, the entry is set from user.activeCharacterNum
                    // rather than from the selected character's number. The tab, main frame and
                    // selection panel are then refreshed, and an alert confirms the change.
                    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.ChangeEnterChar(LobbyResult.selectedChar.characterNum, () =>
                    {
                        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN_READY);
                        LobbyResult.SetEnterCharacterByNumber(LobbyResult.user.activeCharacterNum);
                        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();
                        MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInMainEnterPicFrame();
                        Lobby_Select_Character.Instance.RefeshCurrentUIDataInThisPanel();
                        PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("캐릭터가 변경되었습니다."), null);
                    });
                }
                break;
                            
            //젬 구매
            case "BuyGem":
                // The popup shows the gem label's current text as the price, so during a promotion
                // it carries the strike-through markup from SetProducts. Confirming calls
                // BuyChar_GEM.
                PopUpControl.inst.PurcharseCharacterPopup(LocalizationDB.Dynamic("캐릭터"), Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(을)를 구매하시겠습니까?", LocalizationDB.CharacterSkinName(LobbyResult.selectedChar.activeCharacterSkinType))), (lbBtnBuyGemPrice.text), PurchaseMethod.GEM, LobbyResult.selectedChar.characterClass, BuyChar_GEM);
                break;

            //골드 구매
            case "BuyGold":
                // Same as BuyGem, using the gold label and BuyChar_GOLD.
                PopUpControl.inst.PurcharseCharacterPopup(LocalizationDB.Dynamic("캐릭터"), Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}(을)를 구매하시겠습니까?", LocalizationDB.CharacterSkinName(LobbyResult.selectedChar.activeCharacterSkinType))), (lbBtnBuyGoldPrice.text), PurchaseMethod.GOLD, LobbyResult.selectedChar.characterClass, BuyChar_GOLD);
                break;

            //부활 무료
            case "RevivalFree":
                // The herbivore-league and assistant branches keep Revival_Free, so confirming
                // buys the recovery product in OnClickRecoveryPopUpYes. Only the last branch
                // switches to the ad path.
                Selected_Recovery_Prdouct_Status = RecoverProductStatus.Revival_Free;

                //초식 리그면
                if (BlackSurvival.Model.LeagueExtension.IsHerbivoreLeague(LobbyResult.user.league))
                {
                    PopUpControl.inst.CustomImagePopup(
					    ButtonCountType.TWO,
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"),
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "DeadGem"),
					    string.Format("[000000]{0}[-]", LocalizationDB.Dynamic("초식리그에서는 무료입니다.")),
					    PopupImageFormat.SPRITE,
					    "Common_Icon_ArsBe",
					    "확인",
                        "취소",
					    OnClickRecoveryPopUpYes,
					    null
					);

                }
                //보조 연구원
                else if (LobbyResult.user.reviveTimerRemainSeconds > 0)
                {
                    PopUpControl.inst.CustomImagePopup(
					    ButtonCountType.TWO,
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"),
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "DeadGem"),
					    //[FF334E]{0}[-] - 빨강
					    //[42BBFB]{0}[-] - 파랑
					    //[000000]{0}[-] - 검정
					    string.Format("[000000]{0}[-]", LocalizationDB.Dynamic("보조 연구원을 고용하였습니다.") + "\n" + MonoBehaviourInstance<Lobby_Data_Checker>.inst.GetBoosterItemRemainTime(LobbyResult.freeReviveExpirationTime)),
					    PopupImageFormat.SPRITE,
					    "Common_Icon_ArsBe",
					    "확인",
                        "취소",
					    OnClickRecoveryPopUpYes,
					    null
					);

                }
                //광고
                else
                {
                    Selected_Recovery_Prdouct_Status = RecoverProductStatus.Revival_Free_Ad;
                    var adReward = string.Empty;

                    // While every view is still available, only the remaining count is shown; once
                    // some are used, the recharge countdown is added on a second line.
                    if (LobbyResult.user.GetRemainAdViewCount() >= LobbyResult.user.maxAdViewCount)
                    {
                        adReward = string.Format("[000000]{0}[-]", LocalizationDB.StringFormat("광고를 시청합니다.\\n남은 지원 횟수 : {0}회", LobbyResult.user.GetRemainAdViewCount()));
                    }
                    else
                    {
                        adReward = string.Format("[000000]{0}\n{1}[-]", LocalizationDB.StringFormat("광고를 시청합니다.\\n남은 지원 횟수 : {0}회", LobbyResult.user.GetRemainAdViewCount()), MonoBehaviourInstance<Lobby_Data_Checker>.inst.GetCharRechargeAdTimeTextPerSecond(LobbyResult.user.AdRechargeTime()));
                    }

                    PopUpControl.inst.CustomImagePopup(
					    ButtonCountType.TWO,
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"),
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "DeadGem"),
					    adReward,
					    PopupImageFormat.SPRITE,
					    "Common_Icon_ArsBe",
					    "확인",
                        "취소",
					    OnClickRecoveryPopUpYes,
					    null
					);
                }

                break;
            //부활 유료
            case "RevivalPay":
                // The paid revival popup opens only for a dead character; otherwise the click does
                // nothing.
                if (LobbyResult.selectedChar.characterStatus == CharacterStatus.DEAD)
                {
                    Selected_Recovery_Prdouct_Status = RecoverProductStatus.Revival_Gold;

                    PopUpControl.inst.CustomImagePopup(
					    ButtonCountType.TWO,
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "Title"),
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Recovery_PopUp, "DeadGold"),
					    LocalizationControl.GetTextData(eTextPath_01.Lobby_LUI, eTextPath_02.Common, "Purchase"),
					    PopupImageFormat.SPRITE,
					    "Common_Icon_ArsBe",
					    "확인",
                        "취소",
					    OnClickRecoveryPopUpYes,
					    null
					);
                }
                break;

            //승급에서 골드만 사용하는 소드로 변경
            case "PromotionGold":
                // 5등급에 도달하지 못함
                var blockingReason = LobbyResult.selectedChar.characterGrade.IsSublatedToUpgrade(LobbyResult.user.league);
                // IsSublatedToUpgrade returns a reason text when promotion is blocked for this
                // grade and league. The alert shows that text, and its confirm button still opens
                // the promotion popup with GOLD. A null or empty reason opens the popup directly.
                if (!String.IsNullOrEmpty(blockingReason))
                {
                    PopUpControl.inst.TwoButtonAlert(LocalizationDB.Dynamic("알림"), blockingReason, () =>
                    {
                        Lobby_PopUp_Select_Promotion.Instance.Selected_Purchase_Method = PurchaseMethod.GOLD;
                        Lobby_PopUp_Select_Promotion.Instance.gameObject.SetActive(true);
                    }, null);
                    break;
                }

                Lobby_PopUp_Select_Promotion.Instance.Selected_Purchase_Method = PurchaseMethod.GOLD;
                Lobby_PopUp_Select_Promotion.Instance.gameObject.SetActive(true);
                break;

            //특성 1
            case "ToolTip1":
                // ToolTip1 and ToolTip2 map to specialty indexes 0 and 1.
                OnClickShowAbilityTooltip(0);
                break;
            //특성 2
            case "ToolTip2":
                OnClickShowAbilityTooltip(1);
                break;
        }
    }

    /// <summary>
    /// Chooses what the back key does from the mastery panel's height. Above 70 the panel counts as
    /// expanded: the scene back key is set to NONE and the given binding is enabled. At 70 or less
    /// the scene's CLOSE handling takes over and the binding is disabled. The height is logged on
    /// each call.
    /// </summary>
    public void ChangeBackKeyStatus(UIKeyBinding binding)
    {
        ArchLogger.DebugHighlight(masteryDetailWidget.height.ToString());
        if (masteryDetailWidget.height > MASTERY_DETAIL_WIDGET_MIN_HEIGHT) //MasteryWidget 을 끌어와서 시작화면이 아닐때만 L버튼 닫기
        {
            GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
            binding.enabled = true;
        }
        else  //시작화면에서는 L버튼 상단 메뉴 닫기
        {
            GlobalData.BackKeyStatusInScence = BackKeyStatus.CLOSE;
            binding.enabled = false;
        }
    }
    #endregion
}
