/*
 * Controls the lobby league panel, switching between a personal ranking view and a hall-of-fame
 * view and choosing which fame season is shown. Tab buttons call OnClickLeague and season buttons
 * call OnClickFame. Both map the tapped object's name suffix to an action, and most actions ask
 * Lobby_Request_Manager to load data first. Its completion callback then sets Tab_League_Type
 * through the static Instance, and the setter toggles the two sub-panels and asks
 * Lobby_UIData_Refresher to redraw. In debug builds, OnClickAdmin raises every owned character to
 * five stars, one server edit at a time, and then reloads the character list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Neptune;
using UnityEngine;
using BlackSurvival.Model;
using GameDataEnum;

using CharacterClass = GameDataEnum.CharacterClass;

public class Lobby_Tab_League : Lobby_Panel_Parent
{
    /// <summary>
    /// Declaration order matters: OnClickLeague compares with FAME using less-than. NONE, MYINFO
    /// and TOP100 count as outside the hall of fame, and every season value after FAME counts as
    /// inside it.
    /// </summary>
    public enum PanelLeagueTabType
    {
        NONE,
        MYINFO,
        TOP100,
        FAME,
        FAMESEASON1,
        FAMESEASON2,
        FAMEBETA,
        FAMESEASON25,
    }

    private static Lobby_Tab_League instance;
    public static Lobby_Tab_League Instance
    {
        set { instance = value; }
        get { return instance; }
    }

    /// <summary>
    /// Backing field for Tab_League_Type. Every value is stored, including those that trigger no UI
    /// change.
    /// </summary>
    private PanelLeagueTabType eTabLeagueType;

    public void InitConnectObject()
    {

    }

    public PanelLeagueTabType Tab_League_Type
    {
        set
        {
            eTabLeagueType = value;
            // Only MYINFO and FAME switch sub-panels and select a tab button. The season values
            // refresh the fame data inside the fame panel that is already shown. NONE and TOP100
            // are only stored.
            switch (eTabLeagueType)
            {
                case PanelLeagueTabType.MYINFO:
                    Lobby_Tab_League_MyInfo.Instance.gameObject.SetActive(true);
                    Lobby_Tab_League_Fame.Instance.gameObject.SetActive(false);
                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelLeagueTabType.MYINFO.ToString());
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabLeagueMyInfo();
                    break;
                case PanelLeagueTabType.FAME:
                    Lobby_Tab_League_MyInfo.Instance.gameObject.SetActive(false);
                    Lobby_Tab_League_Fame.Instance.gameObject.SetActive(true);
                    this.gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(eTabLeagueType.ToString());

                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabLeagueFame(LeagueFameType.Season);
                    // Runs after the Season refresh is requested.
                    Lobby_Tab_League_Fame.Instance.DefaultButtonLabel();
                    break;
                case PanelLeagueTabType.FAMESEASON1:
                case PanelLeagueTabType.FAMESEASON2:
                case PanelLeagueTabType.FAMESEASON25:
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabLeagueFame(LeagueFameType.Season);
                    break;
                case PanelLeagueTabType.FAMEBETA:
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabLeagueFame(LeagueFameType.Beta);
                    break;

            }
        }
        get { return eTabLeagueType; }
    }

    /// <summary>
    /// Does nothing outside debug builds. If the character list hasn't been loaded yet, it is
    /// fetched and stored first and the upgrade runs in the response callback. A failed fetch is
    /// logged and the upgrade never starts.
    /// </summary>
    public void OnClickAdmin()
    {
        if (!Debug.isDebugBuild)
        {
            return;
        }

        Action admin = () =>
        {
            // Only purchased or free characters count as owned, so other purchase types are never
            // upgraded.
            var haveCharacters = LobbyResult.charList.FindAll(x=> x.characterPurchaseType == CharacterPurchaseType.PURCHASED ||
                                                                  x.characterPurchaseType == CharacterPurchaseType.FREE);
                
            if (haveCharacters == null || haveCharacters.Count <= 0)
            {
                return;
            }
                
            StartCoroutine(AdminUpgradeGrade(haveCharacters));
        };

        if (LobbyResult.charList == null)
        {
            MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
            var req = Neptune.Http.HttpRequestFactory.Get(ApiConstants.Url("/characters"));
            RequestDelegate.request<CharacterApi.CharactersResult>(req, (err, res) => {
                MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
                if (err != null)
                {
                    ArchLogger.Error(err.message);
                    return;
                }
                        
                LobbyResult.charList = res.characters;
                LobbyResult.UpdateCharacterRecoveringTimes();
                        
                admin();
            });
        }
        else
        {
            admin();
        }
    }

    /// <summary>
    /// Repeats the debug-build check, since a coroutine can also be started from other code.
    /// Characters already at five stars are skipped. Edits run one at a time, and each request
    /// finishes before the next is sent.
    /// </summary>
    IEnumerator AdminUpgradeGrade(List<Character> haveCharacters)
    {
        if (!Debug.isDebugBuild)
        {
            yield break;
        }

        MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();
            
        foreach (var character in haveCharacters)
        {
            if (character.characterGrade != CharacterGrade.FIVE_STAR)
            {
                // The using block disposes each edit request once its result has been read,
                // including when the loop stops early.
                using (var req = CharacterApi.CharacterEdit((int)CharacterGrade.FIVE_STAR, character.characterClass))
                {
                    yield return StartCoroutine(req);
                    var result = ApiRequestHandler.Process<CharacterApi.CharacterEditResult>(req);

                    // Loading is turned off after every edit request, whether it succeeded or not.
                    MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
                    // On the first failed edit, the error is shown and the coroutine stops.
                    // Characters after it keep their grade, and the list isn't reloaded.
                    if (result == null)
                    {
                        PopUpControl.inst.Alert("어드민 실패", req.Exception.Message, null);
                        yield break;
                    }
                }
            }
        }
        MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn();

        // After all edits, the full list is fetched again so that the stored characters, recovery
        // times and entry character frame show the new grades.
        var charactersReq = Neptune.Http.HttpRequestFactory.Get(ApiConstants.Url("/characters"));
        RequestDelegate.request<CharacterApi.CharactersResult>(charactersReq, (err, res) => {
            MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff();
            if (err != null)
            {
                ArchLogger.Error(err.message);
                return;
            }

            LobbyResult.charList = res.characters;
            LobbyResult.UpdateCharacterRecoveringTimes();

            Lobby_Main.Instance.SetEnterCharPicFrame(LobbyResult.enterChar);
            PopUpControl.inst.Alert("어드민", "보유 캐릭터 5성 완료", null);
        });
    }

    /// <summary>
    /// Close first hides the fame list if it is open, through PlayReserveList, and only closes the
    /// panel when the list isn't open. MYINFO hands off to ShowRankingPanel unless it is already
    /// current.
    /// </summary>
    private void OnClickLeague(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_SLIDE);
        string lastIndexString = _gameObj.name.GetLastIndexString();
        if (lastIndexString != null)
        {
            Dictionary<string, int> leagueDict = new Dictionary<string, int>(3);
            leagueDict.Add("Close", 0);
            leagueDict.Add("MYINFO", 1);
            leagueDict.Add("FAME", 2);

            int buttonIndex = 0;
            if (leagueDict.TryGetValue(lastIndexString, out buttonIndex))
            {
                switch (buttonIndex)
                {
                    case 0:
                        if (Lobby_Tab_League_Fame.Instance.listActiveSelf())
                        {
                            Lobby_Tab_League_Fame.Instance.PlayReserveList();
                        }
                        else
                        {
                            MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
                        }
                        break;
                    case 1:
                        if (Tab_League_Type != PanelLeagueTabType.MYINFO)
                        {
                            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.ShowRankingPanel();
                        }
                        break;
                    case 2:
                        // Enters the hall of fame from MYINFO, TOP100 or NONE and starts on the
                        // season 25 list. When a season or beta view is already showing, the value
                        // is above FAME and the tap is ignored.
                        if (Tab_League_Type < PanelLeagueTabType.FAME) //명예의 전당으로 최초 들어감
                        {
                            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.GetLastSeasonHonorListAndShowPanel(25, () =>
                             {
                                 // Sets the type through the static Instance rather than this, so
                                 // Instance must refer to this panel when the request finishes.
                                 Instance.Tab_League_Type = PanelLeagueTabType.FAME;
                             });
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Seasons 1, 2 and 25 load that season's honor list and only change the type in the completion
    /// callback. Beta sets the type at once, with no request. Tapping the season that is already
    /// current does nothing.
    /// </summary>
    public void OnClickFame(GameObject _gameObj)
    {
        string fame = _gameObj.name.GetLastIndexString();

        if (fame != null)
        {
            Dictionary<string, int> fameDict = new Dictionary<string, int>(4);
            fameDict.Add("FAMESEASON1", 0);
            fameDict.Add("FAMESEASON2",1);
            fameDict.Add("FAMEBETA",2);
            fameDict.Add("FAMESEASON25", 3);

            int fameIndex = 0;
            if (fameDict.TryGetValue(fame, out fameIndex))
            {
                switch (fameIndex)
                {
                    case 0:
                        // The 1 and 2 passed below are the season numbers given to the request,
                        // matching FAMESEASON1 and FAMESEASON2.
                        if(Tab_League_Type != PanelLeagueTabType.FAMESEASON1)
                            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.GetLastSeasonHonorListAndShowPanel(1, () =>
                            {
                                Instance.Tab_League_Type = PanelLeagueTabType.FAMESEASON1;
                            });
                        break;
                    
                    case 1:
                        if (Tab_League_Type != PanelLeagueTabType.FAMESEASON2)
                            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.GetLastSeasonHonorListAndShowPanel(2, () =>
                            {
                                Instance.Tab_League_Type = PanelLeagueTabType.FAMESEASON2;
                            });
                        break;
                    
                    case 2:
                        if (Tab_League_Type != PanelLeagueTabType.FAMEBETA)
                            Tab_League_Type = PanelLeagueTabType.FAMEBETA;
                        break;
                    
                    case 3:
                        if (Tab_League_Type != PanelLeagueTabType.FAMESEASON25)
                        {
                            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.GetLastSeasonHonorListAndShowPanel(25, () =>
                            {
                                Instance.Tab_League_Type = PanelLeagueTabType.FAMESEASON25;
                            });
                        }
                        break;
                }
            }
        }
    }
}
