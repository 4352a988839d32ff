/*
 * Drives the lobby's game-mode panel, which has a multiplayer tab and a practice tab, each filling
 * the same fixed set of slots with three mode entries. InitConnectObject must run first: it binds
 * the title label, scroll view and slot objects and builds the shared decorator chain. Setting
 * Tab_GameMode_Type then selects the tab, sets the title and calls SetGameMode, which gives each
 * visible slot a mode definition and hides the rest. The practice tab first needs
 * LobbyResult.taskSummaries, so GetTaskList fetches it and sets the property again once it
 * arrives. Button taps arrive through OnClickGameMode, keyed by the last part of the tapped
 * object's name.
 */
using System.Collections;
using System.Collections.Generic;
using Neptune;
using Neptune.Http;
using UnityEngine;
using BlackSurvival.Model;
using GameDataEnum;

public class Lobby_Tab_GameMode : MonoBehaviour
{
    /// <summary>
    /// Which list the panel is showing; NONE means no tab has been applied, or a task list request
    /// has failed.
    /// </summary>
    public enum PanelGameModeTabType
    {
        NONE,
        PVP,        //멀티.
        TUTORIAL,   //시나리오.
    }

    private static Lobby_Tab_GameMode instance;
    public static Lobby_Tab_GameMode Instance
    {
        set { instance = value; }
        get { return instance; }
    }

    /// <summary>
    /// Backing field for Tab_GameMode_Type. GetTaskList writes it directly on failure so the
    /// setter's UI work is skipped.
    /// </summary>
    private PanelGameModeTabType eTabGameModeType;

    private UILabel lbPanelMainTitle;
    /// <summary>
    /// Slot objects in grid order. Slot i is found under the name suffix i + 1, so slot 0 is
    /// Obj_Select_GameMode_1.
    /// </summary>
    private GameObject[] modeObj;
    private UIScrollView scorollview;
    private UIGrid grid;

    //Decorator
    private Decorator_GameMode.MultiDeco _mutiDeco;

    /// <summary>
    /// Must run before the tab property is set or SetGameMode is called, since both use the fields
    /// bound here. The number of slots follows the grid's child count at this moment.
    /// </summary>
    public void InitConnectObject()
    {
        lbPanelMainTitle = transform.FindChild("Label_Select_GameMode_Title").GetComponent<UILabel>();

        scorollview = GameUtil.Bind<UIScrollView>(this.transform, "Scroll_Select_GameMode");
        grid = GameUtil.Bind<UIGrid>(this.transform, "Scroll_Select_GameMode/Grid_Select_GameMode");
        modeObj = new GameObject[grid.transform.childCount];
        for (byte i = 0; i < modeObj.Length; i++)
        {
            modeObj[i] = transform.FindChild(string.Format("Scroll_Select_GameMode/Grid_Select_GameMode/Obj_Select_GameMode_{0}", i + 1)).gameObject;
            Lobby_Content_GameMode content = modeObj[i].AddComponent<Lobby_Content_GameMode>();
            content.init();
        }

        grid.sorting = UIGrid.Sorting.Custom;

        //Decorator
        _mutiDeco = new Decorator_GameMode.MultiDeco();
        _mutiDeco.AddDeco(new Decorator_GameMode.TextDeco());
        _mutiDeco.AddDeco(new Decorator_GameMode.LockDeco());
        _mutiDeco.AddDeco(new Decorator_GameMode.ColorDeco());
        _mutiDeco.AddDeco(new Decorator_GameMode.SpriteDeco());
    }

    public PanelGameModeTabType Tab_GameMode_Type
    {
        set
        {
            eTabGameModeType = value;
            // NONE matches no case, so setting it only stores the value and leaves the shown list
            // unchanged.
            switch (eTabGameModeType)
            {
                case PanelGameModeTabType.PVP:
                    Singleton<EventLogger>.inst.LogScreen("LOBBY_VERSUS");
                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelGameModeTabType.PVP.ToString());
                    this.lbPanelMainTitle.text = LocalizationDB.Dynamic("어떤 방식이 좋을까?");
                    SetGameMode(value);
                    break;
                case PanelGameModeTabType.TUTORIAL:
                    // The practice list needs the task list from the server first. The tab type is
                    // already stored as TUTORIAL here, so OnClickGameMode ignores more TUTORIAL
                    // taps while the request runs; a failed request sets it back to NONE.
                    if (LobbyResult.taskSummaries == null)
                    {
                        StartCoroutine(GetTaskList());
                        return;
                    }

                    // Reached directly, or from GetTaskList once the task list has been stored.
                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelGameModeTabType.TUTORIAL.ToString());
                    this.lbPanelMainTitle.text = LocalizationDB.Dynamic("어떤 연습이 도움이 될까?");
                    SetGameMode(value);
                    break;
            }
        }
        get { return eTabGameModeType; }
    }

    /// <summary>
    /// Loading is turned off on both paths. On success the task list is stored before the property
    /// is set again, so the setter goes on to the UI branch and doesn't start another request.
    /// </summary>
    IEnumerator GetTaskList()
    {
        MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
        HttpRequest req = ScenarioApi.GetTaskList();
        yield return RequestDelegate.requestCoroutine(req, (RequestDelegateError err, ScenarioApi.TaskResult res) => {
            if (err != null)
            {
                eTabGameModeType = PanelGameModeTabType.NONE;
                MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
                PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("시나리오 정보를 받아오는데 실패했습니다."));
                return;
            }

            LobbyResult.taskSummaries = res.tasks;
            Tab_GameMode_Type = PanelGameModeTabType.TUTORIAL;

            MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
        });
    }

    /// <summary>
    /// Shows the first listCount slots and hides the rest. For example, with 3 entries and 4 slots,
    /// slots 0 to 2 are shown and slot 3 is hidden. Scrolling is enabled only for more than 3
    /// entries, so at 3 the list stays fixed.
    /// </summary>
    private void CheckScrollEnable(int listCount)
    {
        for (byte i = 0; i < modeObj.Length; i++)
        {
            if (i < listCount)
            {
                if (!modeObj[i].activeSelf)
                {
                    modeObj[i].SetActive(true);
                }
            }
            else
            {
                modeObj[i].SetActive(false);
            }
        }

        if (listCount > 3)
        {
            scorollview.enabled = true;
        }
        else
        {
            scorollview.enabled = false;
        }
    }

    /// <summary>
    /// Each tab defines three entries, and list position decides the slot: for PVP, slot 0 gets
    /// Normal, slot 1 Rank and slot 2 Hidden. NONE leaves the list empty, so every slot is hidden.
    /// </summary>
    public void SetGameMode(PanelGameModeTabType TabType)
    {
        List<Content_GameMode> gameModeDefine = new List<Content_GameMode>();

        switch (TabType)
        {
            case PanelGameModeTabType.PVP:
                gameModeDefine.Add(new Lobby_Content_GameMode_Normal());
                gameModeDefine.Add(new Lobby_Content_GameMode_Rank());
                gameModeDefine.Add(new Lobby_Content_GameMode_Hidden());
                break;
                
            case PanelGameModeTabType.TUTORIAL:
                gameModeDefine.Add(new Lobby_Content_GameMode_Tutorial());
                gameModeDefine.Add(new Lobby_Content_GameMode_MakingPractice());
                gameModeDefine.Add(new Lobby_Content_GameMode_AI());
                break;
        }

        // Guards against having more definitions than slots. Extra definitions are skipped rather
        // than indexing past modeObj.
        var count = Mathf.Min(modeObj.Length, gameModeDefine.Count);
        for (var i = 0; i < count; i++)
        {
            gameModeDefine[i].Init(modeObj[i].GetComponent<Lobby_Content_GameMode>(), _mutiDeco);
        }

        CheckScrollEnable(gameModeDefine.Count);
    }

    /// <summary>
    /// Names whose last part is not Close, PVP or TUTORIAL are ignored. Tapping the tab that is
    /// already current does nothing, so the list isn't rebuilt.
    /// </summary>
    public void OnClickGameMode(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.
            UI_SLIDE);
        string lastIndexString = _gameObj.name.GetLastIndexString();
        if (lastIndexString != null)
        {
            Dictionary<string, int> gameMode = new Dictionary<string, int>(3);
            gameMode.Add("Close", 0);
            gameMode.Add("PVP", 1);
            gameMode.Add("TUTORIAL", 2);

            int buttonIndex = 0;
            if (gameMode.TryGetValue(lastIndexString, out buttonIndex))
            {
                switch (buttonIndex)
                {
                    case 0:
                        MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
                        break;
                    case 1:
                        if (Tab_GameMode_Type != PanelGameModeTabType.PVP)
                        {
                            Tab_GameMode_Type = PanelGameModeTabType.PVP;
                            break;
                        }
                        break;
                    case 2:
                        if (Tab_GameMode_Type != PanelGameModeTabType.TUTORIAL)
                        {
                            Tab_GameMode_Type = PanelGameModeTabType.TUTORIAL;
                        }
                        break;
                }
            }
        }
    }
    
}
