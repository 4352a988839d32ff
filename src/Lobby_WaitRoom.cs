/*
 * Drives the lobby waiting-room panel for three layouts chosen by play mode: queue matches (rank
 * screen with the player's character, league, RP and an elapsed-time label), room-key modes
 * (private room with owner, invite, AI and start buttons), and the rest (a plain list of joined
 * users). InitConnectObject resolves the UI first, and OnEnable calls RefreshUI_Status to pick the
 * layout. Join and leave events update joinUserList, whose order fills the ten slots, the owner
 * mark and the AI button. Setting Wait_Room_Status drives WAIT, EXIT_BAN, COUNT_DOWN and START;
 * outside queue matches COUNT_DOWN starts a countdown that sets START, which loads a scene.
 */
using UnityEngine;
using System.Collections;
using System;
using BlackSurvival.Model;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Shared state lives in instance fields: joinUserList holds the joined users in order, and entry i
/// of it is shown in slot arrJoinUser[i].
/// </summary>
public class Lobby_WaitRoom : Lobby_Panel_Parent
{
    /// <summary>
    /// Interval in seconds for the repeating SetWaitTime invoke: the first call comes one second
    /// after RefreshUI_Status, then one per second.
    /// </summary>
    private const float CHECK_TIME_UNIT = 1f;
    /// <summary>
    /// Minimum gap in seconds between two join sounds; both sound methods share lastSoundTime, so a
    /// stamp sound 0.03 s after a league sound is dropped.
    /// </summary>
    private const float soundInterval = 0.05f;
    private static Lobby_WaitRoom instance;
    public static Lobby_WaitRoom Instance
    {
        get { return Lobby_WaitRoom.instance; }
        set { Lobby_WaitRoom.instance = value; }
    }

    /// <summary>
    /// Ten slot objects, Obj_WaitRoom_JoinUser_1 to _10; slot i shows joinUserList[i], and slots
    /// past the end of the list are hidden.
    /// </summary>
    private GameObject[] arrJoinUser;
    private Transform transJoinUserGroup_Parent;

    /// <summary>
    /// Joined users in join order; where the mode checks ownership, index 0 is treated as the owner
    /// (see CheckOwnerBtn). InitUserList replaces this reference with the list it is given.
    /// </summary>
    public List<Character> joinUserList;
    /// <summary>
    /// Holds the wrapper built by the most recent SetJoinUserInfoAndActiveOn call; each call
    /// overwrites it.
    /// </summary>
    public JoinUser tempJoinUserStruct;

    /** -----------Common----------- */
    private UILabel lbWaitRoomStatusDesc;

    /// <summary>
    /// Backing field for Wait_Room_Status; assign through the property so the per-state side
    /// effects run.
    /// </summary>
    private WaitRoomStatus eWaitRoomStatus = WaitRoomStatus.NONE;
    private GameObject objCloseBtn;
    private GameObject objWaitRoomTip;

    // Hidden (Room)
    private GameObject objHiddenMode;

    private GameObject objHiddenMode_Owner_Btn;
    private UISprite sprHiddenMode_Start; //시작버튼
    private UISprite sprHiddenMode_Invite; //초대버튼
    private GameObject objHiddenMode_Invite;
    private UISprite sprInviteAI;
    private GameObject hiddenMode_Title;
    private UILabel lbHiddenMode_Title; //타이틀
    private UILabel lbHiddenMode_Option_Code; //방코드
    private UILabel lbChatting_Message; //가장 최근 대화

    //observer Mode
    private GameObject objObserver;
    private UILabel lbObserverNickName;

    // Rank
    private GameObject objRankMode;
    private UITexture txtEnterChar; //캐릭터 텍스쳐
    private UISprite sprRankLeagueMark; //리그 마크
    private UISprite sprRankLeagueLv; //리그 LV 마크
    private GameObject buttonLobbyWaiting;
    private UILabel lbRankRP; //Label_WaitRoom_Rank_RP
    private UILabel lbRankNickName;
    private UILabel lbRankWaitTime; //Label_WaitRoom_Rank_Time

    private UISprite potentialIcon; //재능스를 보여주는 UI

    public int range_Min_TEST;
    public int range_Max_TEST;

    /** ----------------- Ready Start -------------------- */
    private byte MAX_JOIN_USER_COUNT = 10;
    /// <summary>
    /// Seconds left in the countdown; CountDownStart sets it, and CountDown lowers it once per
    /// second until it drops below 1.
    /// </summary>
    public int curCountDownSecond = 10;
    /** ----------------- Ready End -------------------- */

    private bool isObserverMode;
    /// <summary>
    /// At START this picks between the Observer and Ingame scenes; it is set only through
    /// ActiveOwner.
    /// </summary>
    private bool isObserverPlayer; //observer 상태이고, host 일 때 true
    
    /// <summary>
    /// Chat block flag, stored here and handed to the chat panel each time OnClickChatButton opens
    /// it.
    /// </summary>
    private bool isChatRestricted;
    
    /// <summary>
    /// League table entry for the user's league, looked up on every OnEnable; SetUserLeague reads
    /// its level mark.
    /// </summary>
    private LeagueData leagueData;
    
    /// <summary>
    /// True when the local user holds the owner role; IsAvailableBan requires it in modes that
    /// check ownership. Clear resets it when the panel is disabled.
    /// </summary>
    private bool isOwner = false;

    /// <summary>
    /// Set by ChangeStartBtn_Status once a start request passes IsAvailableStart; while it is true,
    /// start, ban and AI invite are refused.
    /// </summary>
    public bool isClickedStart;
    
    /// <summary>
    /// Time.time of the last sound played by either join sound method.
    /// </summary>
    private float lastSoundTime = 0f;
    
    /// <summary>
    /// Collider of the AI invite button, toggled together with its grayscale so the button cannot
    /// be tapped while it is grey.
    /// </summary>
    private BoxCollider inviteAICollider;

    /// <summary>
    /// Starting countdown length: 10 for queue matches, 3 otherwise. RankUserAppearEffect passes 2
    /// to CountDownStart, so a queue-match countdown started there begins at 8.
    /// </summary>
    private byte COUNT_DOWN_MAX_COUNT
    {
        get
        {
            if (GlobalData.playMode.IsQueueMatch())
            {
                return 10;
            }

            return 3;
        }
    }
    /// <summary>
    /// Resolves by hierarchy path the UI references used by the rest of the class, and creates the
    /// empty user list; the other methods dereference these fields, so this has to run before them.
    /// </summary>
    public void InitConnectObject()
    {
        this.arrJoinUser = new GameObject[this.MAX_JOIN_USER_COUNT];
        this.joinUserList = new List<Character>();
        this.tempJoinUserStruct = new JoinUser();

        this.transJoinUserGroup_Parent = base.gameObject.transform.FindChild("Obj_WaitRoom_JoinUser_List");
        // Slot names are 1-based: i = 0 finds Obj_WaitRoom_JoinUser_1.
        for (byte i = 0; i < this.arrJoinUser.Length; i++)
        {
            this.arrJoinUser[i] = this.transJoinUserGroup_Parent.FindChild(string.Format("Obj_WaitRoom_JoinUser_{0}", (i + 1).ToString())).gameObject;
        }

        this.objCloseBtn = base.transform.FindChild("Btn_WaitRoom_Close").gameObject;
        this.lbWaitRoomStatusDesc = base.transform.FindChild("Label_WaitRoom_Status_Desc").GetComponent<UILabel>();

        this.objWaitRoomTip = base.transform.FindChild("Obj_WaitRoom_Tip").gameObject;

        // Hidden 
        this.objHiddenMode = base.transform.FindChild("Obj_WaitRoom_Hidden").gameObject;
        this.objHiddenMode_Owner_Btn = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner").gameObject;
        this.hiddenMode_Title = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_Hidden_Room_Title").gameObject;
        this.lbHiddenMode_Option_Code = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_Hidden_Room_Title/Label_WaitRoom_Hidden_Option").GetComponent<UILabel>();

        this.lbHiddenMode_Title = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_Hidden_Room_Title/Label_WaitRoom_Hidden_Title").GetComponent<UILabel>();
        this.objHiddenMode_Invite = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner/Obj_WaitRoom_Hidden_Owner_Invite").gameObject;
	    this.sprHiddenMode_Start = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner/Obj_WaitRoom_Hidden_Owner_Start/Btn_WaitRoom_Hidden_Owner_Start").GetComponent<UISprite>();
        this.sprHiddenMode_Invite = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner/Obj_WaitRoom_Hidden_Owner_Invite/Btn_WaitRoom_Hidden_Owner_Invite").GetComponent<UISprite>();
        this.sprInviteAI = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_WatiRoom_Hidden_Owner/Obj_WaitRoom_Hidden_Owner_AI/Btn_WaitRoom_Hidden_Owner_AI").GetComponent<UISprite>();
        // The collider is read from the AI sprite's own object, so SetInviteAIButton can switch
        // input together with the grayscale.
        this.inviteAICollider = this.sprInviteAI.transform.GetComponent<BoxCollider>();
        this.lbChatting_Message = base.transform.FindChild("Obj_WaitRoom_Hidden/Obj_WaitRoom_Chat/Line_WaitRoom_Chat/Label_WaitRoom_Chat").GetComponent<UILabel>();

        // Rank
        this.objRankMode = base.transform.FindChild("Obj_WaitRoom_Rank").gameObject;
        this.txtEnterChar = base.gameObject.transform.FindChild("Obj_WaitRoom_Rank/Texture_WaitRoom_Rank_Char").GetComponent<UITexture>();
        this.sprRankLeagueMark = base.gameObject.transform.FindChild("Obj_WaitRoom_Rank/Spr_WaitRoom_Rank_League").GetComponent<UISprite>();
        this.sprRankLeagueLv = base.gameObject.transform.FindChild("Obj_WaitRoom_Rank/Spr_WaitRoom_Rank_League_Level").GetComponent<UISprite>();
        this.buttonLobbyWaiting = base.gameObject.transform.FindChild("Obj_WaitRoom_Rank/Btn_WaitRoom_Waiting").gameObject;
        this.lbRankRP = base.gameObject.transform.FindChild("Obj_WaitRoom_Rank/Label_WaitRoom_Rank_RP").GetComponent<UILabel>();
        this.lbRankNickName = base.gameObject.transform.FindChild("Obj_WaitRoom_Rank/Label_WaitRoom_Rank_NickName").GetComponent<UILabel>();
        this.lbRankWaitTime = base.gameObject.transform.FindChild("Obj_WaitRoom_Rank/Label_WaitRoom_Rank_Time").GetComponent<UILabel>();
        this.potentialIcon = GameUtil.Bind<UISprite>(this.objRankMode.transform, "PotentialIcon");

        // Observer
        this.objObserver = transJoinUserGroup_Parent.FindChild("Obj_Hidden_Room_Observer").gameObject;
        lbObserverNickName = this.objObserver.transform.FindChild("Hidden_Room_Observer_Name").GetComponent<UILabel>();
    }



    /// <summary>
    /// Setting the status runs the side effects for the new value, even when it equals the current
    /// one; reading has no side effects.
    /// </summary>
    public WaitRoomStatus Wait_Room_Status
    {
        get { return eWaitRoomStatus; }
        set
        {
            eWaitRoomStatus = value;
            switch (eWaitRoomStatus)
            {
                case WaitRoomStatus.NONE:
                    break;
                case WaitRoomStatus.WAIT:
                    // Queue matches set WaitStartTime in RefreshUI_Status instead, so only the
                    // other modes start the clock here.
                    if (!GlobalData.playMode.IsQueueMatch())
                    {
                        this.WaitStartTime = DateTime.Now;
                    }
                    break;
                case WaitRoomStatus.EXIT_BAN:
                    if (!GlobalData.playMode.IsQueueMatch())
                    {
                        this.SetWaitRoomDescText(LocalizationDB.Dynamic("곧 게임이 시작됩니다. 조금만 기다려주세요"));
                    }
                    break;
                case WaitRoomStatus.COUNT_DOWN:
                    // Open popups are closed first, so a leave or ban confirmation cannot be
                    // accepted once the countdown begins; the ban callback also rechecks the
                    // status.
                    if (PopUpControl.inst.IsOpen())
                    {
                        PopUpControl.inst.ClosePopUp();
                    }

                    // Leaving is locked from here on, and IsPossibleLeft also returns false for
                    // COUNT_DOWN.
                    this.SetCloseBtnStatus(false);
                    // Buying runs before consuming. If a selected item's total is 0 and the pack
                    // amount is 1, the total becomes 1 here and consumption brings it back to 0.
                    BuyReadyItemIfNoneHave();
                    CnsumeReadyItem();

                    if (GlobalData.playMode.IsQueueMatch())
                    {
                        // Stops the waiting-bonus timer and the per-second SetWaitTime invoke, and
                        // blanks the time label, before showing the slot list at the origin.
                        Lobby_WaitingBonus.Instance.StopTimer();
                        base.CancelInvoke("SetWaitTime");
                        this.lbRankWaitTime.text = string.Empty;

                        this.transJoinUserGroup_Parent.localPosition = Vector2.zero;
                        this.transJoinUserGroup_Parent.gameObject.SetActive(true);
                        this.objWaitRoomTip.SetActive(true);

                        if (Lobby_WaitingMatch.Instance.IsWaiting())
                        {
                            // wait room 유저 캐릭터 슬롯을 보여주기 위해 이미 대기중이었다면 카운트다운 슬라이딩 애니메이션 재생 x
                            if (this.txtEnterChar.mainTexture != null)
                            {
                                this.txtEnterChar.mainTexture = null;
                            }
                            Lobby_Main_BG.Instance.EndTearPaper(false);
                            this.objRankMode.SetActive(false);
                        }
                        else
                        {
                            DisappearCharacterRank();
                        }
                    }
                    else
                    {
                        // Queue matches do not count down here; their countdown starts from
                        // RankUserAppearEffect after the slots are revealed.
                        CountDownStart();
                    }
                    break;
                case WaitRoomStatus.START:
                    // disposeRf on the main lobby is skipped when Lobby_Main.Instance is null.
                    this.disposeRf();
                    this.SetCloseBtnStatus(false);
                    this.WaitEndTime = DateTime.Now;
                    // The wait is logged only when a start time exists; both times are cleared
                    // afterwards, so a second START with no new WAIT logs nothing.
                    if (this.WaitStartTime != null && WaitEndTime != null)
                    {
                        // E.g. a start at 12:00:00 and an end at 12:01:30 log 90 seconds.
                        this.WaitingTime = (TimeSpan)(WaitEndTime - WaitStartTime);
                        Singleton<EventLogger>.inst.LogWaitingTime((long)WaitingTime.TotalSeconds, LobbyResult.user.league, GlobalData.playMode);
                        this.WaitStartTime = null;
                        this.WaitEndTime = null;
                    }

                    this.SetWaitRoomDescText(LocalizationDB.Dynamic("게임이 시작됩니다"));
                    // The game mode is marked as playing before popups close and both panels fade
                    // to alpha 0.
                    GlobalData.ModeStatus = GameMode.PLAYING;
                    if (PopUpControl.inst.IsOpen())
                    {
                        PopUpControl.inst.ClosePopUp();
                    }

                    Lobby_Main_BG.Instance.SetPanelAlpha(0f);
                    SetPanelAlpha(0f);
                    // Stops the coroutines on this component, including any queued CountDown,
                    // before the scene load.
                    StopAllCoroutines();
                    // The Observer scene loads only when observer mode is on and the local user is
                    // the observer owner set through ActiveOwner; every other case loads Ingame.
                    if (this.isObserverMode && this.isObserverPlayer)
                    {
                        GlobalData.LoadScene(SceneName.Observer);
                    }
                    else
                    {
                        GlobalData.LoadScene(SceneName.Ingame);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    private void disposeRf()
    {
        if (Lobby_Main.Instance != null)
        {
            Lobby_Main.Instance.disposeRf();
        }
    }

    public void SetChatRestricted(bool isChatBlock)
    {
        this.isChatRestricted = isChatBlock;
    }
    public bool GetChatRestricted()
    {
        return this.isChatRestricted;
    }

    /// <summary>
    /// Observer mode shows the observer slot, turns the AI invite off (turning observer mode off
    /// re-enables it unless the room is full), and rewrites the hidden-room title and the opening
    /// chat line.
    /// </summary>
    public void SetObserver(bool isObserver)
    {
        this.isObserverMode = isObserver;
        this.objObserver.SetActive(isObserver);
        SetInviteAIButton(!isObserver);
        SetHiddenTopDesc(isObserver);
    }

    /// <summary>
    /// Returns nicknames in joinUserList order; an empty list gives an empty array.
    /// </summary>
    private string[] GetJoinUserNickNames()
    {
        var nickNames = new string[joinUserList.Count];
        for (int i = 0; i < joinUserList.Count; i++)
        {
            nickNames[i] = joinUserList[i].userNickname;
        }

        return nickNames;
    }

    /// <summary>
    /// Sets the close button and the rank screen's Waiting button to the same state.
    /// </summary>
    public void SetCloseBtnStatus(bool activeOn)
    {
        this.objCloseBtn.SetActive(activeOn);
        this.buttonLobbyWaiting.SetActive(activeOn);
    }
    public void SetWaitRoomDescText(string _desc)
    {
        this.lbWaitRoomStatusDesc.text = _desc;
    }

    public void SetPanelAlpha(float _alpha)
    {
        this.gameObject.GetComponent< UIPanel >().alpha = _alpha;
    }
    /// <summary>
    /// leagueData is looked up before RefreshUI_Status because SetUserLeague reads it in queue
    /// matches. The close button starts hidden and the coroutine shows it later.
    /// </summary>
    private void OnEnable()
    {
        this.leagueData = GameDB.league.Find(LobbyResult.user.league);
        this.RefreshUI_Status();
        this.SetCloseBtnStatus(false);
        SetHiddenTitle(true);
        StartCoroutine(ActiveOnCloseBtnAfterConnectedSocket());
    }

    /// <summary>
    /// Shows the close button two seconds after enabling, and only if the status still allows
    /// leaving at that moment; otherwise it stays hidden.
    /// </summary>
    private IEnumerator ActiveOnCloseBtnAfterConnectedSocket()
    {
        yield return new WaitForSeconds(2f);

        if (IsPossibleLeft())
        {
            SetCloseBtnStatus(true);
        }
    }

	/// <summary>
	/// Resets the per-room flags, and in queue matches stops the heartbeat sound and the
	/// SetWaitTime repeat so the timer does not keep running while the panel is off.
	/// </summary>
	private void OnDisable()
    {
	    this.Clear();

        if (GlobalData.playMode.IsQueueMatch()) // [RankWaitRoom]
        {
            SoundManager.Instance.StopSoundHeartBeat();
            base.CancelInvoke("SetWaitTime");
		}
    }

    /// <summary>
    /// Resets the observer, owner and start flags; isObserverPlayer and the chat flag keep their
    /// values.
    /// </summary>
    private void Clear()
    {
        this.isObserverMode = false;
		this.isOwner = false;
        this.isClickedStart = false;
    }

    /// <summary>
    /// Chooses one of three layouts from the play mode: queue match (rank panel with character,
    /// league, RP and timer), room-key modes (hidden-room controls plus the slot list), and the
    /// rest (slot list with tip and status text, owner marks cleared).
    /// </summary>
    public void RefreshUI_Status()
    {
        if (GlobalData.playMode.IsQueueMatch()) // [RankWaitRoom]
        {
            // If the user is not already waiting in the lobby, the wait clock restarts now;
            // otherwise the earlier WaitStartTime is kept and the timer continues from it.
            if (!Lobby_WaitingMatch.Instance.IsWaiting())
            {
                WaitStartTime = DateTime.Now;
                if (PlayModeExtension.IsExsitWaitingBonus(GlobalData.playMode))
                {
                    Lobby_WaitingBonus.Instance.StartTimer(WaitStartTime);
                }
            }

            AppearCharacter();
                        
            this.objRankMode.SetActive(true);
            this.objHiddenMode.SetActive(false);
            this.lbWaitRoomStatusDesc.gameObject.SetActive(true);
            this.transJoinUserGroup_Parent.gameObject.SetActive(false);
            this.objWaitRoomTip.SetActive(false);

            this.lbRankNickName.text = LobbyResult.user.nickname;
            this.objObserver.SetActive(false);
            this.SetUserLeague();            
            this.SetUserRP();
            RefershPotentialIconSkill();
            this.lbRankWaitTime.text = string.Empty;
            // Calls SetWaitTime by name every CHECK_TIME_UNIT seconds until it is cancelled in
            // COUNT_DOWN or OnDisable.
            base.InvokeRepeating("SetWaitTime", CHECK_TIME_UNIT, CHECK_TIME_UNIT);
        }
        else if (PlayModeExtension.IsNecessaryRoomKey(GlobalData.playMode))
        {
            this.txtEnterChar.mainTexture = null;
            this.transJoinUserGroup_Parent.gameObject.SetActive(true);
            this.objRankMode.SetActive(false);
            this.objHiddenMode.SetActive(true);
            this.lbWaitRoomStatusDesc.gameObject.SetActive(false);
            this.objWaitRoomTip.SetActive(false);
        }
        else
        {
            this.txtEnterChar.mainTexture = null;
            this.transJoinUserGroup_Parent.localPosition = new Vector2(0, 0);
            this.transJoinUserGroup_Parent.gameObject.SetActive(true);
            this.objRankMode.SetActive(false);
            this.objHiddenMode.SetActive(false);
            this.lbWaitRoomStatusDesc.gameObject.SetActive(true);
            this.objWaitRoomTip.SetActive(true);
            this.objObserver.SetActive(false);
            ClearOwnerMark();
        }
    }

    /// <summary>
    /// Target x of the character slide. AppearCharacter resets it to -297 and
    /// DisappearCharacterRank sets it to -1000; the tween callbacks read whatever value it holds
    /// when they run.
    /// </summary>
    public float movePosX_Appear = -297f;
    public float appearTime = 1f;
    /// <summary>
    /// Places the character texture off-screen at x -600, then tweens it with snapping to -312 (15
    /// past the target) in appearTime seconds; SlowMoveAppearChracter then moves it back to -297
    /// over 2 seconds.
    /// </summary>
    public void AppearCharacter()
    {
        movePosX_Appear = -297f;
        this.txtEnterChar.transform.localPosition = new Vector3(-600, 0, 0);
        SetTextureRankChar(); //Rank 캐릭터 UI에 attach

        this.txtEnterChar.transform.DOLocalMoveX(movePosX_Appear - 15f, appearTime, true).OnComplete(SlowMoveAppearChracter);
    }

    /// <summary>
    /// Clears the old texture, then loads the skin texture for the entering character.
    /// </summary>
    private void SetTextureRankChar()
    {
        if (this.txtEnterChar.mainTexture != null)
        {
            this.txtEnterChar.mainTexture = null;
        }

        // just resource load
        this.txtEnterChar.mainTexture = GameDB.character.GetSkinTexture(LobbyResult.enterChar.activeCharacterSkinType);
    }

    public void SlowMoveAppearChracter()
    {
        this.txtEnterChar.transform.DOLocalMoveX(movePosX_Appear, 2f, false);
    }

    /// <summary>
    /// Slides the character right to -250 (-1000 + 750) in a fifth of appearTime, then
    /// FastMoveDisappearChracter pulls it out to -1000.
    /// </summary>
    public void DisappearCharacterRank()
    {
        movePosX_Appear = -1000f;
        this.txtEnterChar.transform.DOLocalMoveX(movePosX_Appear + 750f, appearTime * 0.2f, true).OnComplete(FastMoveDisappearChracter);
    }

    /// <summary>
    /// Moves to -1000 in 0.4 × appearTime with a cubic ease-in; when it finishes it drops the
    /// texture, ends the lobby background tear effect and hides the rank panel.
    /// </summary>
    public void FastMoveDisappearChracter()
    {
        this.txtEnterChar.transform.DOLocalMoveX(movePosX_Appear, appearTime * 0.4f, false).
            SetEase(Ease.InCubic).OnComplete(
                () =>
                    {
                        if (this.txtEnterChar.mainTexture != null)
                        {
                            this.txtEnterChar.mainTexture = null;
                        }
                        Lobby_Main_BG.Instance.EndTearPaper(false);
                        this.objRankMode.SetActive(false);
                    }
            );
    }

    /// <summary>
    /// During placement the league icon shows League.NONE and the level mark is hidden; otherwise
    /// both come from the user's league and leagueData.
    /// </summary>
    private void SetUserLeague()
    {
        if (LobbyResult.isAssigningLeague)
        {
            this.sprRankLeagueMark.spriteName = League.NONE.GetIconName();
            this.sprRankLeagueLv.gameObject.SetActive(false);
        }
        else
        {
            this.sprRankLeagueMark.spriteName = LobbyResult.user.league.GetIconName();
            this.sprRankLeagueLv.spriteName = this.leagueData.LevelMarkSprite;
            this.sprRankLeagueLv.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// During placement the label shows games left as 10 minus LobbyResult.carnivorousTenPlay, e.g.
    /// 3 played gives 7; otherwise it shows the points GameDB.league computes from leaguePoint.
    /// </summary>
    private void SetUserRP()
    {
        if (LobbyResult.isAssigningLeague)
        {
            this.lbRankRP.text = LocalizationDB.StringFormat("배치중 ({0}판 남음)", (10 - LobbyResult.carnivorousTenPlay));
        }
        else
        {
           this.lbRankRP.text = string.Format ("RP: {0}", GameDB.league.GetPointFromServer (LobbyResult.user.IsCarnivorousLeague (), LobbyResult.user.leaguePoint));
        }
    }

    /// <summary>
    /// Set when waiting starts (WAIT in non-queue modes, RefreshUI_Status in queue matches) and
    /// cleared at START after logging.
    /// </summary>
    private DateTime? WaitStartTime;
    private DateTime? WaitEndTime;
    private TimeSpan WaitingTime;
    /// <summary>
    /// Runs once per second through InvokeRepeating. It formats the elapsed time as two-digit
    /// minutes:seconds, e.g. 75 s gives 01:15, and places the label just below the status text.
    /// </summary>
    public void SetWaitTime()
    {
        if (GlobalData.playMode.IsQueueMatch()) // [RankWaitRoom]
        {
            this.WaitingTime = DateTime.Now - (DateTime)this.WaitStartTime;

            // The check is on the Seconds component, so at exactly 60 s (01:00) the label keeps
            // its previous text until 61 s.
            if (this.WaitingTime.Seconds > 0)
            {
                string waitDesc = string.Format("{0}:{1}", WaitingTime.Minutes.ToString("D2"), WaitingTime.Seconds.ToString("D2"));
                this.lbRankWaitTime.transform.localPosition = new Vector3(this.lbRankWaitTime.transform.localPosition.x, this.lbWaitRoomStatusDesc.transform.localPosition.y - this.lbWaitRoomStatusDesc.localSize.y);
                this.lbRankWaitTime.text = waitDesc;
            }
        }
    }

    /// <summary>
    /// reAppearPotentialSkill
    /// </summary>
    private void RefershPotentialIconSkill()
    {
        // The same sprite name is set on the sprite and as the button's normal sprite, so the
        // button's normal state shows the same icon.
        this.potentialIcon.spriteName = LobbyResult.user.potential.GetIconSprite();
        this.potentialIcon.GetComponent<UIButton>().normalSprite = LobbyResult.user.potential.GetIconSprite();
    }
    
    /// <summary>
    /// Hides the owner icon in all ten slots.
    /// </summary>
    private void ClearOwnerMark()
    {
        for (byte i = 0; i < MAX_JOIN_USER_COUNT; i++)
        {
            this.arrJoinUser[i].transform.FindChild("Icon_WaitRoom_JoinUser_Owner").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills slot i from joinUserList[i] for each listed user and hides the rest. With isjoin, only
    /// the last listed user (the newest) gets the league sound and the pop-in effect. Owner marks
    /// and the AI button are then refreshed for the new count.
    /// </summary>
    public void CheckJoinUserListAndUIUpdate(bool isjoin = false)
    {
        for (byte JoinUserIndex = 0; JoinUserIndex < MAX_JOIN_USER_COUNT; JoinUserIndex++)
        {
            if (JoinUserIndex < joinUserList.Count)
            {
                SetJoinUserInfoAndActiveOn(this.arrJoinUser[JoinUserIndex].transform, joinUserList[JoinUserIndex]);

                if (isjoin && (JoinUserIndex == joinUserList.Count - 1))
                {
                    PlaySound_JoinUserByLeague(joinUserList[JoinUserIndex].league);
                    AppearLastJoinUserEffect(this.arrJoinUser[JoinUserIndex].transform);
                }
            }
            else
            {
                this.arrJoinUser[JoinUserIndex].SetActive(false);
            }
        }
        CheckOwnerBtn();
        UpdateButtonAI();
    }

    /// <summary>
    /// AI invite is off when the room holds ten users or is in observer mode.
    /// </summary>
    private void UpdateButtonAI()
    {
        if (IsFull() || isObserverMode)
        {
            SetInviteAIButton(false);
        }
        else
        {
            SetInviteAIButton(true);
        }
    }

    /// <summary>
    /// [최종 랭크룸 진입 화면]
    /// </summary>
    public void StartShowRankWaitRoom()
    {
        StartCoroutine(RankUserAppearEffect());
    }

    /// <summary>
    /// Waits a frame and stops any BGM. It then reveals the slots one by one, pausing 0.2 s after
    /// each user slot and 0.1 s after each empty one, so 4 users take 0.8 + 0.6 = 1.4 s. Last, it
    /// starts the countdown two seconds shorter.
    /// </summary>
    IEnumerator RankUserAppearEffect()
    {
        yield return null;

        if (SoundManager.Instance.IsPlaying_BGM())
        {
            SoundManager.Instance.StopSoundBGM();
        }

        for (byte JoinUserIndex = 0; JoinUserIndex < MAX_JOIN_USER_COUNT; JoinUserIndex++)
        {
            if (JoinUserIndex < joinUserList.Count)
            {
                Debug.Log("[Invoke3][마지막 참여유저] JoinUserIndex = " + JoinUserIndex + " || joinUserList.Count - 1 = " + (joinUserList.Count - 1));
                SetJoinUserInfoAndActiveOn(this.arrJoinUser[JoinUserIndex].transform, joinUserList[JoinUserIndex]);
                // In queue matches PlaySound_JoinUserByLeague does nothing, so only the stamp
                // sound from the pop-in plays.
                PlaySound_JoinUserByLeague(joinUserList[JoinUserIndex].league);
                AppearLastJoinUserEffect(this.arrJoinUser[JoinUserIndex].transform);
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                this.arrJoinUser[JoinUserIndex].SetActive(false);
                yield return new WaitForSeconds(0.1f);
            }
        }
        CountDownStart(2);
    }
    
    /// <summary>
    /// 방에 진입하였을 때의 셋팅
    /// </summary>
    /// <param name="_curJoinUserCountExcludeMe"></param>
    public void InitUserListAtJoiRoom(byte _curJoinUserCountExcludeMe)
    {
        if (_curJoinUserCountExcludeMe > MAX_JOIN_USER_COUNT)
        { _curJoinUserCountExcludeMe = MAX_JOIN_USER_COUNT; }

        for (byte JoinUserIndex = 0; JoinUserIndex < MAX_JOIN_USER_COUNT; JoinUserIndex++)
        {
            if(JoinUserIndex < _curJoinUserCountExcludeMe)
            {
                SetJoinUserInfoAndActiveOn (this.arrJoinUser[JoinUserIndex].transform, joinUserList[JoinUserIndex]);

                if ((JoinUserIndex == _curJoinUserCountExcludeMe - 1))
                {
                    PlaySound_JoinUserByLeague(joinUserList[JoinUserIndex].league);
                    AppearLastJoinUserEffect(this.arrJoinUser[JoinUserIndex].transform);
                }
            }
            else
            {
                this.arrJoinUser[JoinUserIndex].SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// [public] 참여유저 리스트 배열에 최근 참여유저를 밀어 넣는다.
    /// </summary>
    /// <param name="_joinUserChar"></param>
    public void InsertLastJoinUser(Character _joinUserChar)
    {
        if (!joinUserList.Contains(_joinUserChar))
        {
            joinUserList.Add(_joinUserChar);
        }

		ArchLogger.DebugHighlight ("JoinUser :: " + joinUserList.Count.ToString ());
        InitWaitRoomStatus();
        if (GlobalData.playMode.IsQueueMatch())
        {
            return;
        }

        CheckJoinUserListAndUIUpdate(true);
    }

    /// <summary>
    /// Removes every entry with the leaving user's userNum; finding none is only logged. Non-queue
    /// modes then redraw the slots without the join effect.
    /// </summary>
    public void DeleteLastLeftUser (Character _leftUserChar)
    {
        if (joinUserList.RemoveAll (x => x.userNum == _leftUserChar.userNum) == 0) 
        {
			Debug.Log ("[Remove 실패] = " + _leftUserChar.userNickname);
		}

        InitWaitRoomStatus();
        if (GlobalData.playMode.IsQueueMatch())
        {
            return;
        }
        CheckJoinUserListAndUIUpdate();
    }

    /// <summary>
    /// 참여유저 슬롯에 캐릭터 이미지, 리그 표시
    /// </summary>
    public JoinUser SetJoinUserInfoAndActiveOn(Transform _transJoinUser, Character _joinUserChar)
    {
        this.tempJoinUserStruct = new JoinUser(_transJoinUser);
        this.tempJoinUserStruct.Join_User_NickName = _joinUserChar.userNickname;
        this.tempJoinUserStruct.Join_User_Grade = _joinUserChar.characterGrade;
        this.tempJoinUserStruct.SetSelectCharImage (GameDB.character.GetProfileSprite (_joinUserChar.activeCharacterSkinType));
        this.tempJoinUserStruct.SetSeasonReward(_joinUserChar.leagueBorder);
        this.tempJoinUserStruct.SetPotentialIcon (_joinUserChar.potentialSkillId);

        if (_joinUserChar.userNum == LobbyResult.user.userNum) 
        {
            // [배치중]리그는 none으로 고정시킨다.
            if (LobbyResult.isAssigningLeague)
            {
                this.tempJoinUserStruct.SetJoinUserLeague(League.NONE);
            }
            else
            {
                this.tempJoinUserStruct.SetJoinUserLeague(_joinUserChar.league);
            }
        }
        else
        {
            this.tempJoinUserStruct.SetJoinUserLeague(_joinUserChar.league);
        }

        _transJoinUser.gameObject.SetActive(true);

        return this.tempJoinUserStruct;
    }

    /// <summary>
    /// 마지막에 들어온 유저가 팡! 하고 나타나기 튀는 연출 
    /// </summary>
    /// <param name="_transLastJoinUser"></param>
    private void AppearLastJoinUserEffect(Transform _transLastJoinUser)
    {
        _transLastJoinUser.localScale = new Vector2(2, 2);
        _transLastJoinUser.DOScale(1, 0.35f).OnComplete
        (
            PlaySound_JoinUser_Stemp
        );
    }

    /// <summary>
    /// Clears the old list, then takes the passed list object as joinUserList, or a new empty list
    /// for null. Queue matches stop after the status text; other modes fill the slots and mark the
    /// owner.
    /// </summary>
    public void InitUserList(List<Character> _joinUserList)
    {
        if (joinUserList.Count > 0)
        {
            joinUserList.Clear();
        }

        joinUserList = _joinUserList;
        if (joinUserList == null)
        {
            joinUserList = new List<Character>();
        }

        InitWaitRoomStatus();
        if (GlobalData.playMode.IsQueueMatch())
        {
            return;
        }

        // The count is cast to byte, and InitUserListAtJoiRoom then clamps it to ten.
        InitUserListAtJoiRoom((byte)joinUserList.Count); ;

        CheckOwnerBtn();

    }

    // observer
    public void ShowObserver(string nickname, long observerUserNum)
    {
        if (!this.objObserver.activeSelf)
        {
            this.objObserver.SetActive(true);
        }

        lbObserverNickName.text = nickname;
        if (observerUserNum == LobbyResult.user.userNum)
        {
            ActiveOwner(true);
        }
        else
        {
            ActiveOwner(false);
        }
    }
    
    /// <summary>
    /// Shows or hides the owner buttons and sets isOwner and isObserverPlayer to the same value.
    /// </summary>
    private void ActiveOwner(bool isOwner)
    {
        ArchLogger.DebugHighlight("[ActiveOwner] isOwner = " + isOwner);
        this.objHiddenMode_Owner_Btn.SetActive(isOwner);
        this.isOwner = isOwner;
        this.isObserverPlayer = isOwner;
    }

    /// <summary>
    /// A request to enable becomes a disable while the room is full. The sprite is grey exactly
    /// when the collider is off.
    /// </summary>
    private void SetInviteAIButton(bool isEnable)
    {
        if (IsFull())
        {
            if (isEnable)
            {
                isEnable = false;
                ArchLogger.Warning("[Lobby_WaitRoom.SetInviteAlButton] room is full -> force enable false");
            }
        }

        this.sprInviteAI.GrayScale(!isEnable);
        inviteAICollider.enabled = isEnable;
    }

    /// <summary>
    /// Sets the hidden-room title for observer or player mode and posts an opening chat line. The
    /// kick hint goes only to the observer who owns the room; isObserverPlayer is read as it stands
    /// at call time.
    /// </summary>
    public void SetHiddenTopDesc(bool isObeserver)
    {
        if (isObeserver)
        {
            this.lbHiddenMode_Title.text = string.Format("{0}/{1}/{2}", LocalizationDB.Dynamic("비공개"), LocalizationDB.Dynamic("방장 관전"), LocalizationDB.Dynamic("클래식"));
            if(isObserverPlayer)
            {
                Lobby_Chatting.Instance.CreateChat("[DBA107]" + LocalizationDB.Dynamic("캐릭터 슬롯을 터치하면 해당 유저를 강퇴할 수 있습니다.") + "[-]");
            }
            else
            {
                Lobby_Chatting.Instance.CreateChat(LocalizationDB.Dynamic("대화를 할 수 있습니다."));
            }
        }
        else
        {
            this.lbHiddenMode_Title.text = string.Format("{0}/{1}/{2}", LocalizationDB.Dynamic("비공개"), LocalizationDB.Dynamic("방장 참가"), LocalizationDB.Dynamic("클래식"));
            Lobby_Chatting.Instance.CreateChat(LocalizationDB.Dynamic("대화를 할 수 있습니다."));
        }
    }

    /// <summary>
    /// Only queue matches get text here: the mode name, plus, for PlayMode.NORMAL, the limit
    /// description of the normal difficulty selected on the ready screen.
    /// </summary>
    public void InitWaitRoomStatus()
    {
        if (GlobalData.playMode.IsQueueMatch())
        {
            if(GlobalData.playMode == PlayMode.NORMAL)
            {
                this.SetWaitRoomDescText(LocalizationDB.StringFormat ("{0}을 찾고 있습니다.\\n{1}", PlayModeExtension.GetName(GlobalData.playMode), NormalModeDifficutyExtension.GetLimitedDesc(Lobby_Ready_Duel.Instance.startbuttons.GetSelectedNormalMode)));
            } 
            else
            {
                this.SetWaitRoomDescText(LocalizationDB.StringFormat ("{0}을 찾고 있습니다.", PlayModeExtension.GetName(GlobalData.playMode)));
            }
        }
    }

	/// <summary>
	/// join후 일정시간 후 시작될 것임을 유저들에게 알리는 코루틴 실행.
	/// </summary>
    private void CountDownStart(int bMinus = 0)
    {
        this.lbWaitRoomStatusDesc.text = string.Empty;
        this.curCountDownSecond = Mathf.Max(1, COUNT_DOWN_MAX_COUNT - bMinus);
        this.lbWaitRoomStatusDesc.gameObject.SetActive (true);
        StartCoroutine(CountDown());
    }
    /// <summary>
    /// Shows the current number, waits one second, decrements, and then either sets START or starts
    /// itself again. Starting at 3, it shows 3, 2 and 1 and reaches START about three seconds
    /// later.
    /// </summary>
    private IEnumerator CountDown()
    {
        SetWaitRoomDescText(LocalizationDB.StringFormat("게임이 시작됩니다... {0}", curCountDownSecond));
        yield return new WaitForSeconds(1f);

        this.curCountDownSecond--;
        if (curCountDownSecond < 1)
        {
            Wait_Room_Status = WaitRoomStatus.START;
        }
        else
        {
            StartCoroutine(CountDown());
        }
    }
    
    // Sound 입장
    public void PlaySound_JoinUserByLeague(League _userLeague)
    {
        if (!LobbyResult.isAssigningLeague && !GlobalData.playMode.IsQueueMatch())
        {
            string soundName = _userLeague.ToString().Remove(_userLeague.ToString().Length - 1);
            SoundFXType sfxType = SoundFXType.COMMAND_MOVE;

            sfxType = ModelEncoder.ConvertToModel<SoundFXType>(sfxType, "WAITROOM_READY_" + soundName);

            if (Time.time - lastSoundTime > soundInterval)
            {
                SoundManager.Instance.PlaySoundFX(sfxType);
                lastSoundTime = Time.time;
            }
        }
    }

    // Sound 스탬프 쾅
    public void PlaySound_JoinUser_Stemp()
    {
        if (Time.time - lastSoundTime > soundInterval)
        {
            SoundManager.Instance.PlaySoundFX(SoundFXType.WAITROOM_STAMP);
            lastSoundTime = Time.time;
        }
    }

    /// <summary>
    /// Item 세팅!
    /// </summary>
    private void BuyReadyItemIfNoneHave()
    {
        if (LobbyResult.selectedReadyProductItemList == null)
        {
            return;
        }

        for (int i = 0; i < LobbyResult.selectedReadyProductItemList.Count; i++)
        {
            switch (LobbyResult.selectedReadyProductItemList[i])
            {
                case "SBGM001":
                    if (LobbyResult.user.totalOffensiveSupplyBox <= 0)
                    {
                        ProductConfigSupplyBox config = GameDB.product.FindSupplyBox(SupplyBoxType.OFFENSIVE_SUPPLY_BOX);
                        LobbyResult.user.gem -= (int)config.originalPrice;
                        LobbyResult.user.totalOffensiveSupplyBox += config.originalAmount;
                        LobbyResult.user.offensiveSupplyBox += config.originalAmount;
                    }

                    break;
                case "SBGM002":
                    if (LobbyResult.user.totalDeffensiveSupplyBox <= 0)
                    {
                        ProductConfigSupplyBox config = GameDB.product.FindSupplyBox(SupplyBoxType.DEFFENSIVE_SUPPLY_BOX);
                        LobbyResult.user.gem -= (int)config.originalPrice;
                        LobbyResult.user.totalDeffensiveSupplyBox += config.originalAmount;
                        LobbyResult.user.deffensiveSupplyBox += config.originalAmount;
                    }

                    break;
                case "SBGM003":
                    if (LobbyResult.user.totalIceBox <= 0)
                    {    
                        ProductConfigSupplyBox config = GameDB.product.FindSupplyBox(SupplyBoxType.ICE_BOX);
                        LobbyResult.user.gem -= (int)config.originalPrice;
                        LobbyResult.user.totalIceBox += config.originalAmount;
                        LobbyResult.user.iceBox += config.originalAmount;
                    }

                    break;
                case "SBGD001":
                    if (LobbyResult.user.totalLightSupplyBox <= 0)
                    {
                        ProductConfigSupplyBox config = GameDB.product.FindSupplyBox(SupplyBoxType.LIGHT_LUNCH_BOX);
                        LobbyResult.user.gold -= (int)config.originalPrice;
                        LobbyResult.user.totalLightSupplyBox += config.originalAmount;
                        LobbyResult.user.lightSupplyBox += config.originalAmount;
                    }
                    
                    break;
                case "IEGD001":
                    if (LobbyResult.user.totalInventoryExtender <= 0)
                    {
                        ProductConfigSupplyBox config = GameDB.product.FindSupplyBox(ProductType.INVENTORY_EXTENDER);
                        LobbyResult.user.gold -= (int)config.originalPrice;
                        LobbyResult.user.totalInventoryExtender += config.originalAmount;
                        LobbyResult.user.inventoryExtender += config.originalAmount;
                    }

                    break;
            }
        }
    }
    /// <summary>
    /// Uses one of each selected item: the total drops by one, and the VIP count is taken first
    /// when it is above zero, otherwise the regular count. A null selection list does nothing in
    /// either method.
    /// </summary>
    private void CnsumeReadyItem()
    {
        if (LobbyResult.selectedReadyProductItemList == null)
        {
            return;
        }

        for (byte i = 0; i <LobbyResult.selectedReadyProductItemList.Count; i++)
        {
            switch (LobbyResult.selectedReadyProductItemList[i])
            {
                case "SBGM001":
                    LobbyResult.user.totalOffensiveSupplyBox--;
                    if (LobbyResult.user.vipOffensiveSupplyBox > 0)
                    {
                        LobbyResult.user.vipOffensiveSupplyBox--;
                    }
                    else
                    {
                        LobbyResult.user.offensiveSupplyBox--;
                    }
                    break;
                case "SBGM002":
                    LobbyResult.user.totalDeffensiveSupplyBox--;
                    if (LobbyResult.user.vipDeffensiveSupplyBox > 0)
                    {
                        LobbyResult.user.vipDeffensiveSupplyBox--;
                    }
                    else
                    {
                        LobbyResult.user.deffensiveSupplyBox--;
                    }
                    break;
                case "SBGM003":
                    LobbyResult.user.totalIceBox--;
                    if (LobbyResult.user.vipIceBox > 0)
                    {
                        LobbyResult.user.vipIceBox--;
                    }
                    else
                    {
                        LobbyResult.user.iceBox--;
                    }
                    break;
                case "SBGD001":
                    LobbyResult.user.totalLightSupplyBox--;
                    if (LobbyResult.user.vipLightSupplyBox > 0)
                    {
                        LobbyResult.user.vipLightSupplyBox--;
                    }
                    else
                    {
                        LobbyResult.user.lightSupplyBox--;
                    }
                    break;
                case "IEGD001":
                    LobbyResult.user.totalInventoryExtender--;
                    if (LobbyResult.user.vipInventoryExtender > 0)
                    {
                        LobbyResult.user.vipInventoryExtender--;
                    }
                    else
                    {
                        LobbyResult.user.inventoryExtender--;
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// 참여유저 리스트와 슬롯 완전 초기화
    /// </summary>
    public void ClearUserList()
    {
        if (this.joinUserList != null)
        { 
            this.joinUserList.Clear();
        }

        if (this.arrJoinUser != null)
        {
            for (byte JoinUserIndex = 0; JoinUserIndex < this.arrJoinUser.Length; JoinUserIndex++)
            {
                if (this.arrJoinUser[JoinUserIndex].activeSelf)
                {
                    this.arrJoinUser[JoinUserIndex].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Full means ten or more users; a null list counts as not full.
    /// </summary>
    private bool IsFull()
    {
        if (joinUserList != null && joinUserList.Count >= MAX_JOIN_USER_COUNT)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Plays the button sound, then branches on the part of the clicked object's name returned by
    /// StringUtil.GetLastIndexString; the cases match the endings of button names such as
    /// Btn_WaitRoom_Close.
    /// </summary>
    public void OnClickWaitRoom(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        switch (StringUtil.GetLastIndexString(_gameObj.name))
        {
            case "Close":
                ShowPopUp_LeftRoom();
                break;
            case "Invite":
                Debug.Log("[초대 보내기]");
                // Sharing the room code needs a non-desktop device and is skipped once the
                // countdown or start has begun.
                if (SystemInfo.deviceType != DeviceType.Desktop)
                {
                    if (Wait_Room_Status != WaitRoomStatus.COUNT_DOWN && Wait_Room_Status != WaitRoomStatus.START)
                    {
                        ArchAndroidLibsBridge.Instance.Share(LocalizationDB.Dynamic("친구에게 방코드 전송"), LocalizationDB.Dynamic("블랙서바이벌 비공개대전에 초대해요."), LocalizationDB.StringFormat("입장코드: {0}", GlobalData.secretRoomKey));
                    }
                }
                else
                {
                    Debug.Log("[Desktop Invite Failed]");
                }
			    break;
            case "Start":
                // When IsAvailableStart passes, it also greys the start button and sets
                // isClickedStart, so a second tap before the reply is refused.
                if (IsAvailableStart())
                {
                    Lobby_Request_Manager.Instance.LoadingOn();
                    Ingame_Socket.Instance.StartRoom(GlobalData.secretRoomKey);
                }

                break;
            // Hands the room's wait start time and play mode to the lobby waiting timer and closes
            // all panels. The character tween is killed first, so a pending completion callback
            // does not run.
            case "Waiting":
                if (Lobby_WaitingMatch.Instance.IsWaiting())
                {
                    ArchLogger.Error("[Lobby_WaitRoom] already waiting status in lobby");
                }
                // 캐릭터가 미끄러져 나가는 트윈을 Kill
                this.txtEnterChar.transform.DOKill();

                Lobby_WaitingMatch.Instance.StartTimer(WaitStartTime, GlobalData.playMode);
                Lobby_WaitingMatch.Instance.OnStartWaiting();
                Lobby_WaitingBonus.Instance.UpdatePosition(false);

                LayerControl.Instance.CloseAllPanel();

                break;
            // Disables the AI button before the request so repeated taps are ignored. On failure
            // the button state is recomputed from the room; on success it stays off until the next
            // list update re-enables it if there is room.
            case "AI":
            {
                if (!IsIsAvailableInviteAI())
                {
                    return;
                }

                SetInviteAIButton(false);
                Lobby_Request_Manager.Instance.LoadingOn();
                Ingame_Socket.Instance.JoinAi(isSuccess =>
                {
                    if (!isSuccess)
                    {
                        UpdateButtonAI();
                    }
                    Lobby_Request_Manager.Instance.LoadingOff();
                }
                );
                break;
            }
            default:
                break;
        }
    }

    public void SetHiddenTitle(bool enabeld)
    {
        hiddenMode_Title.SetActive(enabeld);
    }

    /// <summary>
    /// Permission is checked before the confirmation and again when it is accepted, because the
    /// status or ownership can change while the popup is open.
    /// </summary>
    public void OnclickBan(string nickname)
    {
        if (!IsAvailableBan(nickname))
        {
            return;
        }

        PopUpControl.inst.TwoButtonAlert(LocalizationDB.Dynamic("알림"), LocalizationDB.StringFormat("{0}(을)를 강퇴하시겠습니까?", nickname), () =>
        {
            if (IsAvailableBan(nickname))
            {
                Ingame_Socket.Instance.UserBan(nickname);
            }
        }, null);
    }

    /// <summary>
    /// A kick needs a mode that allows it, ownership where the mode checks it, a target other than
    /// the local user (compared by nickname), no pending start, and no countdown or start in
    /// progress.
    /// </summary>
    private bool IsAvailableBan(string nickName)
    {
        if (!PlayModeExtension.IsAvailableBan(GlobalData.playMode))
        {
            return false;
        }

        if (PlayModeExtension.IsNecessaryCheckingOwner(GlobalData.playMode))
        {
            if (!isOwner)
            {
                return false;
            }
        }

        if (LobbyResult.user.nickname.Equals(nickName))
        {
            return false;
        }

        if (this.isClickedStart)
        {
            return false;
        }

        if (Wait_Room_Status == WaitRoomStatus.COUNT_DOWN || Wait_Room_Status == WaitRoomStatus.START)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Refuses when a start is pending, when there is no room key or no in-game socket, when a
    /// non-debug build has fewer than two users (with an alert), or when the countdown or start has
    /// begun. Passing marks the start as clicked.
    /// </summary>
    private bool IsAvailableStart()
    {
        if (isClickedStart)
        {
            return false;
        }

        if (string.IsNullOrEmpty(GlobalData.secretRoomKey) || GlobalData.secretRoomKey.Length < 1)
        {
            return false;
        }

        if (Ingame_Socket.Instance == null)
        {
            return false;
        }

        if (!Debug.isDebugBuild && joinUserList != null && joinUserList.Count < 2)
        {
            PopUpControl.inst.Alert(LocalizationDB.Dynamic("시작 불가"), LocalizationDB.Dynamic("혼자서는 시작할 수 없습니다."), null);
            return false;
        }

        if (Wait_Room_Status == WaitRoomStatus.COUNT_DOWN || Wait_Room_Status == WaitRoomStatus.START)
        {
            return false;
        }

        ChangeStartBtn_Status(true);
        return true;
    }

    /// <summary>
    /// AI invite is refused while a start is pending, during countdown or start, and when ten users
    /// are in.
    /// </summary>
    private bool IsIsAvailableInviteAI()
    {
        if (isClickedStart)
        {
            return false;
        }

        if (Wait_Room_Status == WaitRoomStatus.COUNT_DOWN || Wait_Room_Status == WaitRoomStatus.START)
        {
            return false;
        }

        if (IsFull())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Greys start and invite together and sets the AI button to the opposite state;
    /// SetInviteAIButton still keeps it off when the room is full.
    /// </summary>
    public void ChangeStartBtn_Status(bool _isClicked)
    {
        isClickedStart = _isClicked;
        this.sprHiddenMode_Start.GrayScale(_isClicked);
        this.sprHiddenMode_Invite.GrayScale(_isClicked);
        SetInviteAIButton(!_isClicked);
    }

    /// <summary>
    /// Builds the leave confirmation, with queue-specific text in queue matches; accepting it runs
    /// OnClickLeftRoom.
    /// </summary>
    public void ShowPopUp_LeftRoom()
    {
        string contents = string.Empty;
        if (GlobalData.playMode.IsQueueMatch())
        {
            contents = LocalizationDB.StringFormat("{0} 대기열에서\\n나갈까요?", PlayModeExtension.GetName(GlobalData.playMode));
        }
        else
        {
            contents = LocalizationDB.Dynamic("대기방을 나가시겠습니까?");
        }
        PopUpControl.inst.TwoButtonAlert(LocalizationDB.Dynamic("나가기"), contents, OnClickLeftRoom, null);
    }

    /// <summary>
    /// Leaving is allowed in any status other than EXIT_BAN, COUNT_DOWN and START.
    /// </summary>
    public bool IsPossibleLeft()
    {
        if (Wait_Room_Status == WaitRoomStatus.EXIT_BAN ||Wait_Room_Status == WaitRoomStatus.COUNT_DOWN || Wait_Room_Status == WaitRoomStatus.START)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rechecks the status, because it may have changed since the confirmation opened; when leaving
    /// is allowed it clears the scenario loader and leaves.
    /// </summary>
    public void OnClickLeftRoom()
    {
        if (IsPossibleLeft())
        {
            Scenario.ScenarioLoader.Instance.Clear();
            LeftRoom();
        }
        else
        {
            PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("곧 게임이 시작됩니다."));
        }
    }

    // 방나가기
    public void Close()
    {
        LayerControl.Instance.CloseLastPanel();
        Lobby_Ready_Duel.Instance.SetSelectedObserver (false);
        Lobby_Chatting.Instance.Clear();
        Lobby_Request_Manager.inst.CheckExistDB();
        Wait_Room_Status = WaitRoomStatus.NONE;
    }

    /// <summary>
    /// With a matching socket, Close waits behind a loading screen for ExitMatching's callback;
    /// without one it closes at once. Either way the in-game socket leave is sent right away,
    /// without waiting for that callback.
    /// </summary>
    public void LeftRoom()
    {
        SoundManager.Instance.PlaySoundBGM(SoundBGMType.Lobby);

        if (MatchingSocket.inst != null)
        {
            Lobby_Request_Manager.Instance.LoadingOn();
            if (GlobalData.playMode.IsQueueMatch()) // [RankWaitRoom]
            {
                Lobby_WaitingBonus.Instance.StopTimer();
            }
            MatchingSocket.inst.ExitMatching(() =>
            {
                Lobby_Request_Manager.Instance.LoadingOff();
                Close();
            });
        }
        else
        {
            Close();
        }

        if (Ingame_Socket.Instance != null)
        {
            Ingame_Socket.Instance.LeftRoom(true);
        }
    }

    /// <summary>
    /// 배열 내부 순회하면서 방장에게만 방장 체크. [Code를 넣은 사람]
    /// </summary>
    private void CheckOwnerBtn()
    {
        if (!PlayModeExtension.IsNecessaryRoomKey(GlobalData.playMode))
        {
            return;
        }

        if (isObserverMode)
        {
            return;
        }
        if (!PlayModeExtension.IsNecessaryCheckingOwner(GlobalData.playMode))
        {
            EnableOwnerMark(LobbyResult.user.userNum);
            ActiveOwner(true);
            return;
        }

        if (joinUserList != null && joinUserList.Count > 0)
        {
            for (byte JoinUserIndex = 0; JoinUserIndex < joinUserList.Count; JoinUserIndex++)
            {
                if (JoinUserIndex == 0)
                {
                    this.arrJoinUser[JoinUserIndex].transform.FindChild("Icon_WaitRoom_JoinUser_Owner").gameObject.SetActive(true);
                    if (joinUserList[JoinUserIndex].userNum == LobbyResult.user.userNum)
                    {
                        ActiveOwner(true);
                    }
                    else
                    {
                        ActiveOwner(false);
                    }
                }
                else
                {
                    this.arrJoinUser[JoinUserIndex].transform.FindChild("Icon_WaitRoom_JoinUser_Owner").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 인자로 들어온 유저 번호의 방장 라벨 Enable / Disable
    /// </summary>
    /// <param name="userNum"></param>
    private void EnableOwnerMark(long userNum)
    {
        if (joinUserList != null && joinUserList.Count > 0)
        {
            for (byte JoinUserIndex = 0; JoinUserIndex < joinUserList.Count; JoinUserIndex++)
            {
                if (joinUserList[JoinUserIndex].userNum == userNum)
                {
                    this.arrJoinUser[JoinUserIndex].transform.FindChild("Icon_WaitRoom_JoinUser_Owner").gameObject.SetActive(true);
                }
                else
                {
                    this.arrJoinUser[JoinUserIndex].transform.FindChild("Icon_WaitRoom_JoinUser_Owner").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Hidden Room - Titme 의 UILabel 을 세팅해준다.
    /// </summary>
    /// <param name="_code"></param>
    public void SetRoomCode(string _code)
    {
        if (PlayModeExtension.IsHideRoomKey(GlobalData.playMode))
        {
            this.lbHiddenMode_Option_Code.text = LocalizationDB.StringFormat("방 코드 : {0}", "-");
            this.objHiddenMode_Invite.gameObject.SetActive(false);
            return;
        }

        this.objHiddenMode_Invite.gameObject.SetActive(true);
        this.lbHiddenMode_Option_Code.text = LocalizationDB.StringFormat("방 코드 : {0}", _code);
    }

    public void SetOptionTitle(string _text)
    {
        this.lbHiddenMode_Title.text = _text;
    }

    public void SetChatMessage(string message)
    {
        lbChatting_Message.text = message;
    }

    /// <summary>
    /// Resets the back-key status, opens the chat panel and passes the stored chat restriction to
    /// it.
    /// </summary>
    public void OnClickChatButton()
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;

        Lobby_Chatting.Instance.OnOpen();
        Lobby_Chatting.Instance.SetChatRestricted(this.isChatRestricted);
    }
}
