/*
 * Builds the list of achievement titles for the title panel and switches between its owned and
 * not-owned tabs. InitConnectObject makes a new list each time it runs. On a non-desktop device it
 * asks Google Play Games for the player's achievements, if the platform is signed in. Each result
 * reaches GetAchievement as a callback and becomes an AchievementTitleInfo, which reads type,
 * grade and level from the achievement id. On desktop the list is filled with fixed test entries
 * instead. Setting Tab_Title_Type shows one child panel, selects its tab and refreshes it, and
 * OnClickTitle routes button clicks into that setter, into closing the panel or into the Play
 * Games achievements screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


/// <summary>
/// The two child panels are not held as fields. The setter reaches them through their static
/// Instance properties each time it runs.
/// </summary>
public class Lobby_Tab_Title : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class assigns this field, so it stays null until something sets it through
    /// the Instance setter.
    /// </summary>
    private static Lobby_Tab_Title instance;
    public static Lobby_Tab_Title Instance
    {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }

    /// <summary>
    /// Holds the tab last assigned through Tab_Title_Type. OnClickTitle compares against it to skip
    /// reassigning the tab that is already shown.
    /// </summary>
    private PanelTitleTabType eTabTitleType;
    /// <summary>
    /// Public and filled in two ways: synchronously by the desktop branch, or later by the
    /// GetAchievement callback. Because InitConnectObject replaces the list, any reference taken
    /// before a call still points at the old list.
    /// </summary>
    public List<AchievementTitleInfo> achivementTitleInfoList;
    /// <summary>
    /// Cached after the first InitConnectObject. The GooglePlay click path reads
    /// PlayGamesPlatform.Instance directly instead of using this field.
    /// </summary>
    private PlayGamesPlatform playGamesPlatform;
    /// <summary>
    /// This is the number of test titles each desktop loop adds. The loops count with a byte, the
    /// same type as this field.
    /// </summary>
    private byte TestTitleCntPerGrade = 21;

    /// <summary>
    /// NONE is the starting value of the tab. The setter has no case for it, so assigning NONE only
    /// stores the value.
    /// </summary>
    public enum PanelTitleTabType
    {
        NONE,
        /// <summary>
        /// ToString on this member gives the tab key passed to SelectTab, and OnClickTitle matches
        /// a button name on the same spelling. Renaming HAVE or NONEHAVE changes both the key and
        /// the spelling the click cases must match.
        /// </summary>
        HAVE,
        NONEHAVE
    }
    
    /////////////////////
    // [Functions]
    /////////////////////

    public void InitConnectObject()
    {
        // The list is replaced on every call, so entries from an earlier call are dropped.
        this.achivementTitleInfoList = new List<AchievementTitleInfo>();

        // PlayGamesPlatform.Instance is fetched once and kept for later calls.
        if(playGamesPlatform == null)
            playGamesPlatform = PlayGamesPlatform.Instance;

       // 윈도우는 테스트를 위해 강제로 집어 넣습니다.
        if (SystemInfo.deviceType != DeviceType.Desktop)          
        {
            // If the platform is null or not signed in, nothing is requested and the list stays
            // empty. Results from LoadAchievements arrive through the GetAchievement callback, not
            // necessarily before InitConnectObject returns.
            if(playGamesPlatform != null)
                if (playGamesPlatform.IsAuthenticated() == true)
                    playGamesPlatform.LoadAchievements(GetAchievement);
        }
        else
        {
            // The test data is three named titles plus four loops of TestTitleCntPerGrade each: 3
            // + 4 × 21 = 87 entries, none of them owned.
            AchievementTitleInfo titleInfo = new AchievementTitleInfo();
            titleInfo.IsHave = false;
            titleInfo.tGrade = TitleGrade.TWO;
            // The int is rendered in decimal text, so the three identifiers differ only in their
            // numeric suffix.
            titleInfo.tIdentifier = "haveFIVE" + 0x64.ToString();
            // The three named test titles pair BRONZE, SILVER and GOLD with 5, 10 and 15 total
            // steps. The loops below use the same pairings.
            titleInfo.tLevel = TitleLevel.BRONZE;
            titleInfo.tTotalStep = 5;
            titleInfo.tType = TitleType.BOW_OF_RAMA;
            titleInfo.tName = LocalizationDB.Dynamic("이름_level1");
            titleInfo.tDesc = LocalizationDB.Dynamic("설명");
            achivementTitleInfoList.Add(titleInfo);

            AchievementTitleInfo titleInfo1 = new AchievementTitleInfo();
            titleInfo1.IsHave = false;
            titleInfo1.tGrade = TitleGrade.TWO;
            // Written as hex literals, 0x64, 0x65 and 0x66 become the decimal suffixes 100, 101
            // and 102.
            titleInfo1.tIdentifier = "haveFIVE" + 0x65.ToString();
            titleInfo1.tLevel = TitleLevel.SILVER;
            titleInfo1.tTotalStep = 10;
            titleInfo1.tType = TitleType.BOWMAN;
            titleInfo1.tName = LocalizationDB.Dynamic("이름_level2");
            titleInfo1.tDesc = LocalizationDB.Dynamic("설명");
            achivementTitleInfoList.Add(titleInfo1);

            AchievementTitleInfo titleInfo2 = new AchievementTitleInfo();
            titleInfo2.IsHave = false;
            titleInfo2.tGrade = TitleGrade.TWO;
            titleInfo2.tIdentifier = "haveFIVE" + 0x66.ToString();
            titleInfo2.tLevel = TitleLevel.GOLD;
            titleInfo2.tTotalStep = 15;
            titleInfo2.tType = TitleType.VETERAN;
            titleInfo2.tName = LocalizationDB.Dynamic("이름_level3");
            titleInfo2.tDesc = LocalizationDB.Dynamic("설명");
            achivementTitleInfoList.Add(titleInfo2);

            // i runs from 0 to TestTitleCntPerGrade − 1. With 21 that gives suffixes 0 to 20. A
            // byte counter cannot pass 255, and the field is also a byte, so i <
            // TestTitleCntPerGrade always ends before it could wrap.
            for (byte i = 0; i < TestTitleCntPerGrade; i++)
            {
                AchievementTitleInfo titleInfo3 = new AchievementTitleInfo();
                titleInfo3.IsHave = false;
                titleInfo3.tGrade = TitleGrade.TWO;
                // The prefix plus the loop index keeps every test identifier unique across all
                // four loops.
                titleInfo3.tIdentifier = "noHaveONE_1_" + i.ToString();
                titleInfo3.tLevel = TitleLevel.BRONZE;
                titleInfo3.tTotalStep = 5;
                titleInfo3.tType = TitleType.HACKING_MASTER;
                titleInfo3.tName = LocalizationDB.Dynamic("이름");
                titleInfo3.tDesc = LocalizationDB.Dynamic("설명");
                achivementTitleInfoList.Add(titleInfo3);
            }

            // The second loop is the same shape as the first. It uses SILVER, 10 steps and
            // SWORD_MASTER, still at grade TWO, with its own "noHaveONE_2_" prefix.
            for (byte i = 0; i < TestTitleCntPerGrade; i++)
            {
                AchievementTitleInfo titleInfo4 = new AchievementTitleInfo();
                titleInfo4.IsHave = false;
                titleInfo4.tGrade = TitleGrade.TWO;
                titleInfo4.tIdentifier = "noHaveONE_2_" + i.ToString();
                titleInfo4.tLevel = TitleLevel.SILVER;
                titleInfo4.tTotalStep = 10;
                titleInfo4.tType = TitleType.SWORD_MASTER;
                titleInfo4.tName = LocalizationDB.Dynamic("이름");
                titleInfo4.tDesc = LocalizationDB.Dynamic("설명");
                achivementTitleInfoList.Add(titleInfo4);
            }

            // The third loop uses grade FOUR, GOLD and 15 steps, so the desktop list covers grade
            // TWO, FOUR and FIVE and no grade THREE entry.
            for (byte i = 0; i < TestTitleCntPerGrade; i++)
            {
                AchievementTitleInfo titleInfo5 = new AchievementTitleInfo();
                titleInfo5.IsHave = false;
                titleInfo5.tGrade = TitleGrade.FOUR;
                titleInfo5.tIdentifier = "noHaveFOUR" + i.ToString();
                titleInfo5.tLevel = TitleLevel.GOLD;
                titleInfo5.tTotalStep = 15;
                titleInfo5.tType = TitleType.FREE_BULLET_OF_FOREST_KEEPER;
                titleInfo5.tName = LocalizationDB.Dynamic("이름");
                titleInfo5.tDesc = LocalizationDB.Dynamic("설명");
                achivementTitleInfoList.Add(titleInfo5);
            }

            // The fourth loop uses grade FIVE with SILVER and 10 steps, ending the list at 87
            // entries.
            for (byte i = 0; i < TestTitleCntPerGrade; i++)
            {
                AchievementTitleInfo titleInfo6 = new AchievementTitleInfo();
                titleInfo6.IsHave = false;
                titleInfo6.tGrade = TitleGrade.FIVE;
                titleInfo6.tIdentifier = "noHaveFIVE" + i.ToString();
                titleInfo6.tLevel = TitleLevel.SILVER;
                titleInfo6.tTotalStep = 10;
                titleInfo6.tType = TitleType.WINNER;
                titleInfo6.tName = LocalizationDB.Dynamic("이름");
                titleInfo6.tDesc = LocalizationDB.Dynamic("설명");
                achivementTitleInfoList.Add(titleInfo6);
            }
        }        
    }

    /// <summary>
    /// This is registered as the LoadAchievements callback in InitConnectObject. It writes into
    /// whatever list achivementTitleInfoList refers to when the callback runs.
    /// </summary>
    private void GetAchievement(IAchievement[] _List)
    {
        // A null or empty result adds nothing. Results are appended to whatever the list already
        // holds.
        if (_List != null && _List.Length > 0)
        {
            // Entries are added in the order the array gives them. The list is not sorted or
            // checked for duplicate ids here.
            for (int i = 0; i < _List.Length; i++)
            {
                // The type, grade and level of each entry come from the id mapping in the
                // AchievementTitleInfo constructor.
                achivementTitleInfoList.Add(new AchievementTitleInfo(_List[i]));
            }
        }
    }

    /// <summary>
    /// Reading this returns the stored value with no side effects. Only the setter touches the UI.
    /// </summary>
    public PanelTitleTabType Tab_Title_Type
    {
        get { return eTabTitleType; }
        // Every assignment switches the two child panels, selects the tab button and refreshes
        // that tab's data. This happens even when the value is unchanged.
        set
        {
            eTabTitleType = value;
            // Only HAVE and NONEHAVE have cases, so assigning NONE leaves both panels, the tab
            // selection and the data as they were.
            switch(eTabTitleType)
            {
                case PanelTitleTabType.HAVE:
                    // This case reads both panels through their Instance properties, so those need
                    // to return live objects when HAVE is assigned. The panel is activated before
                    // SelectTab and the refresh run.
                    Lobby_Tab_Title_Have.Instance.gameObject.SetActive(true);
                    Lobby_Tab_Title_Have_None.Instance.gameObject.SetActive(false);
                    // The enum's name is used as the tab key passed to SelectTab.
                    gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelTitleTabType.HAVE.ToString());
                    Lobby_UIData_Refresher.Instance.RefreshUIDataInTabTitleHave();
                    break;

                case PanelTitleTabType.NONEHAVE:
                    Lobby_Tab_Title_Have.Instance.gameObject.SetActive(false);
                    Lobby_Tab_Title_Have_None.Instance.gameObject.SetActive(true);
                    gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelTitleTabType.NONEHAVE.ToString());
                    // This mirrors the HAVE case: it hides the owned panel, shows the not-owned
                    // one and refreshes its data.
                    Lobby_UIData_Refresher.Instance.RefreshUIDataInTabTitleHaveNone();
                    break;
            }
        }
    }

    #region Button Function
    /// <summary>
    /// The clicked object is passed in, and only the text GetLastIndexString takes from its name
    /// decides the action.
    /// </summary>
    private void OnClickTitle(GameObject _gameObj)
    {
        // The slide sound plays before the switch, so every click plays it, including names that
        // match no case.
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_SLIDE);

        // Clicks are routed by the text GetLastIndexString returns from the clicked object's name.
        // Names with no case here only play the sound.
        switch (_gameObj.name.GetLastIndexString())
        {
            // The close case does not touch Tab_Title_Type or the list. It asks LayerControl to
            // close the last panel.
            case "Close":
                LayerControl.Instance.CloseLastPanel();
                break;

            case "HAVE":
                {
                    // This check keeps a click on the tab already shown from rebuilding it.
                    if (Tab_Title_Type != PanelTitleTabType.HAVE)
                        Tab_Title_Type = PanelTitleTabType.HAVE;
                }
                break;

            case "NONEHAVE":
                {
                    if (Tab_Title_Type != PanelTitleTabType.NONEHAVE)
                        Tab_Title_Type = PanelTitleTabType.NONEHAVE;
                }
                break;

            // A new AuthTokenAcquirer is created on every click. This path does not check
            // playGamesPlatform or its IsAuthenticated state first.
            case "GooglePlay":
                {
                    // Sign-in runs before the achievements screen opens. On failure the error is
                    // logged and nothing is shown.
                    AuthTokenAcquirer authAcquirer = AuthTokenAcquirer.Create(AuthProvider.GOOGLE);
                    // The lambda runs when authentication reports back with a success flag and an
                    // error value. Only the success flag is checked before the UI is shown.
                    authAcquirer.Authenticate((success, error) => {
                        if (success)
                        {
                            // The achievements screen is opened through the static
                            // PlayGamesPlatform.Instance rather than the cached playGamesPlatform
                            // field.
                            GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
                        }
                        else
                        {
                            // On failure the error is only logged. The tab state, the list and the
                            // open panels stay as they were.
                            ArchLogger.Error(error);                            
                        }                        
                    });
                }
                break;
        }
    }
    #endregion    
}

/// <summary>
/// This is a value type, so entries in achivementTitleInfoList are copies. Changing a field on an
/// entry read from the list leaves the stored entry unchanged.
/// </summary>
public struct AchievementTitleInfo
{
    /// <summary>
    /// Set from IAchievement.id in the constructor, or from fixed text in the desktop test data.
    /// The constructor's switch matches against this same id.
    /// </summary>
    public string tIdentifier;
    public TitleType tType;
    public TitleGrade tGrade;
    public TitleLevel tLevel;
    /// <summary>
    /// Copied from IAchievement.completed in the constructor. Every desktop test entry sets it to
    /// false.
    /// </summary>
    public bool IsHave;
    /// <summary>
    /// Comes from the Play Games TotalSteps lookup, or is 1 on the constructor's desktop path. The
    /// test entries set 5, 10 or 15 themselves.
    /// </summary>
    public int tTotalStep;
    public string tName;
    public string tDesc;
    /// <summary>
    /// The constructor sets this on both of its paths. The desktop entries built in
    /// InitConnectObject never assign it, so they keep the struct default of false.
    /// </summary>
    public bool IsIncremental;

    /// <summary>
    /// A struct constructor must assign every field before it returns, so type, grade and level
    /// start as NONE. An id with no case in the switch keeps all three as NONE.
    /// </summary>
    public AchievementTitleInfo(IAchievement _Data)
    {
        // These three are set before the switch so that a missing case still leaves every field
        // assigned, as a struct constructor requires.
        this.tType = TitleType.NONE;
        this.tGrade = TitleGrade.NONE;
        this.tLevel = TitleLevel.NONE;

        // The id is stored before any lookup, so it is kept even when no case in the switch below
        // matches.
        this.tIdentifier = _Data.id;
        this.IsHave = _Data.completed;
        // On desktop the Play Games lookup is skipped. Placeholder text, one total step and
        // IsIncremental set to true are used instead.
        if (SystemInfo.deviceType != DeviceType.Desktop)         
        {
            // Name, description, total steps and IsIncremental are each read through a separate
            // GetAchievement lookup by the same id.
            this.IsIncremental = PlayGamesPlatform.Instance.GetAchievement(_Data.id).IsIncremental;
            this.tName = PlayGamesPlatform.Instance.GetAchievement(_Data.id).Name;
            this.tDesc = PlayGamesPlatform.Instance.GetAchievement(_Data.id).Description;
            // TotalSteps comes from the fourth separate GetAchievement call on the same id, after
            // IsIncremental, Name and Description.
            this.tTotalStep = PlayGamesPlatform.Instance.GetAchievement(_Data.id).TotalSteps;
        }
        else
        {
            // The desktop path uses fixed values so that the constructor can run without a Play
            // Games lookup.
            this.IsIncremental = true;
            this.tTotalStep = 1;
            this.tName = LocalizationDB.Dynamic("칭호 이름");
            this.tDesc = LocalizationDB.Dynamic("칭호 설명");
        }

        // Each title type takes three consecutive ids, in the order bronze, silver, gold. The
        // grade is the same for all three ids of a type.
        switch (_Data.id)
        {
            #region 2단계 타이틀         

            #region 용사
            // The lv1 to lv3 markers correspond to BRONZE, SILVER and GOLD, and every group below
            // follows the same order.
            case "ACHIEVEMENT_ID_00": //lv1.
                // The id number gives the level as its remainder by three: 0 is BRONZE, 1 is
                // SILVER and 2 is GOLD. For example, ACHIEVEMENT_ID_40 gives 40 mod 3 = 1, which
                // is SILVER, in the BOW_OF_RAMA group of ids 39 to 41.
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.KNIGHT;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_01": //lv2.
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.KNIGHT;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_02": //lv3.
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.KNIGHT;
                this.tGrade = TitleGrade.TWO;
                break;
            #endregion

            #region 폭풍창
            // Grade TWO covers ids 00 to 20, which is seven types of three ids each.
            case "ACHIEVEMENT_ID_03":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.LANCER;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_04":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.LANCER;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_05":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.LANCER;
                this.tGrade = TitleGrade.TWO;
                break;

            #endregion

            #region 철권
            case "ACHIEVEMENT_ID_06":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.BOXER;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_07":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.BOXER;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_08":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.BOXER;
                this.tGrade = TitleGrade.TWO;
                break;
            #endregion

            #region 거인 팔라딘
            case "ACHIEVEMENT_ID_09":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.PALADIN;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_10":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.PALADIN;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_11":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.PALADIN;
                this.tGrade = TitleGrade.TWO;
                break;
            #endregion

            #region 외팔이 카우보이
            case "ACHIEVEMENT_ID_12":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.COWBOY;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_13":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.COWBOY;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_14":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.COWBOY;
                this.tGrade = TitleGrade.TWO;
                break;
            #endregion

           #region 신궁 보우맨                                                            
            case "ACHIEVEMENT_ID_15":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.BOWMAN;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_16":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.BOWMAN;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_17":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.BOWMAN;
                this.tGrade = TitleGrade.TWO;
                break;
           #endregion               

            #region 중력포탑 투척가
            case "ACHIEVEMENT_ID_18":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.LOBBER;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_19":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.LOBBER;
                this.tGrade = TitleGrade.TWO;
                break;
            case "ACHIEVEMENT_ID_20":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.LOBBER;
                this.tGrade = TitleGrade.TWO;
                break;
            #endregion
            #endregion

            #region 3단계 타이틀

            #region 해킹대가
            // This is the only grade THREE group, ids 21 to 23.
            case "ACHIEVEMENT_ID_21":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.HACKING_MASTER;
                this.tGrade = TitleGrade.THREE;
                break;
            case "ACHIEVEMENT_ID_22":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.HACKING_MASTER;
                this.tGrade = TitleGrade.THREE;
                break;
            case "ACHIEVEMENT_ID_23":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.HACKING_MASTER;
                this.tGrade = TitleGrade.THREE;
                break;
            #endregion
            #endregion

            #region 4단계 타이틀

            #region 창대가
            // Grade FOUR covers ids 24 to 44, seven types in all, starting with this group.
            case "ACHIEVEMENT_ID_24":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.SWORD_MASTER;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_25":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.SWORD_MASTER;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_26":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.SWORD_MASTER;
                this.tGrade = TitleGrade.FOUR;
                break;
            #endregion

            #region 나타의 창
            case "ACHIEVEMENT_ID_27":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.SPEAR_OF_NEZHA;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_28":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.SPEAR_OF_NEZHA;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_29":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.SPEAR_OF_NEZHA;
                this.tGrade = TitleGrade.FOUR;
                break;
            #endregion

            #region 헤라클레스의 주먹
            case "ACHIEVEMENT_ID_30":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.FIST_OF_HERCULES;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_31":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.FIST_OF_HERCULES;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_32":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.FIST_OF_HERCULES;
                this.tGrade = TitleGrade.FOUR;
                break;
            #endregion

            #region 다그다의 곤봉
            case "ACHIEVEMENT_ID_33":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.CLUB_OF_DAGDA;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_34":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.CLUB_OF_DAGDA;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_35":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.CLUB_OF_DAGDA;
                this.tGrade = TitleGrade.FOUR;
                break;
            #endregion

            #region 숲의 수호자
            case "ACHIEVEMENT_ID_36":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.FREE_BULLET_OF_FOREST_KEEPER;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_37":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.FREE_BULLET_OF_FOREST_KEEPER;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_38":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.FREE_BULLET_OF_FOREST_KEEPER;
                this.tGrade = TitleGrade.FOUR;
                break;
            #endregion

            #region 라마의 활
            case "ACHIEVEMENT_ID_39":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.BOW_OF_RAMA;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_40":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.BOW_OF_RAMA;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_41":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.BOW_OF_RAMA;
                this.tGrade = TitleGrade.FOUR;
                break;
            #endregion

            #region 한조의 수리검
            case "ACHIEVEMENT_ID_42":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.SHURIKEN_OF_HANZO;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_43":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.SHURIKEN_OF_HANZO;
                this.tGrade = TitleGrade.FOUR;
                break;
            case "ACHIEVEMENT_ID_44":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.SHURIKEN_OF_HANZO;
                this.tGrade = TitleGrade.FOUR;
                break;
            #endregion
            #endregion

            #region 5단계 타이틀

            #region 승리의 상징
            // Grade FIVE has only this group. ACHIEVEMENT_ID_47 is the highest id with a case, so
            // any later id keeps type, grade and level at NONE.
            case "ACHIEVEMENT_ID_45":
                this.tLevel = TitleLevel.BRONZE;
                this.tType = TitleType.WINNER;
                this.tGrade = TitleGrade.FIVE;
                break;
            case "ACHIEVEMENT_ID_46":
                this.tLevel = TitleLevel.SILVER;
                this.tType = TitleType.WINNER;
                this.tGrade = TitleGrade.FIVE;
                break;
            case "ACHIEVEMENT_ID_47":
                this.tLevel = TitleLevel.GOLD;
                this.tType = TitleType.WINNER;
                this.tGrade = TitleGrade.FIVE;
                break;
            #endregion
            #endregion
        }
    }
}
