/*
 * Hosts the character panel and its four sub-views: status, story, help and skin. Assigning
 * Tab_Char_Panel_Type drives the switch. It toggles each sub-view singleton's GameObject, marks
 * the tab in Lobby_Tab_Control, asks Lobby_UIData_Refresher to reload that view and sets the title
 * label. InitConnectObject must run first, because the title property writes to the label it
 * finds. OnClickCharacter routes button clicks by name suffix, and ReturnStatusTab brings the
 * panel back to the status view from elsewhere.
 */
using UnityEngine;
using System.Collections;
using BlackSurvival.Model;

public class Lobby_Tab_Character : Lobby_Panel_Parent {

    //Tab 을 위한 열거형.
    public enum PanelCharacterTabType
    {
        NONE,
        STATUS,
        STORY,
        HELP,
        SKIN
    }

    private static Lobby_Tab_Character instance = null;
    public static Lobby_Tab_Character Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    /// <summary>
    /// Starts as NONE. The setter reruns its whole case on every assignment, even for the same
    /// value, so callers compare first and either switch or just refresh.
    /// </summary>
    private PanelCharacterTabType eTab_Char_Type = PanelCharacterTabType.NONE;

    #region ConnectObject -------------------------------

    private UILabel lbSelectedCharNameTitle = null;

    public void InitConnectObject()
    {
        // Until this lookup runs, Selected_Char_Name_Title throws on access because the label is
        // still null.
        lbSelectedCharNameTitle = gameObject.transform.FindChild("Label_Character_Title").GetComponent<UILabel>();
    }

    #endregion --------------------------------------------

    public string Selected_Char_Name_Title
    {
        get { return lbSelectedCharNameTitle.text; }
        set { lbSelectedCharNameTitle.text = value; }
    }

    public PanelCharacterTabType Tab_Char_Panel_Type
    {
        get { return eTab_Char_Type; }
        set
        { 
            eTab_Char_Type = value;

            // Each case sets all five sub-view objects explicitly, so the result does not depend
            // on which tab was shown before. Assigning NONE matches no case, so the value is
            // stored but nothing on screen changes.
            switch (eTab_Char_Type)
            {
                case PanelCharacterTabType.STATUS :

                Lobby_Tab_Character_Status.Instance.gameObject.SetActive(true);
                Lobby_Tab_Character_Story.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Help.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Skin.Instance.gameObject.SetActive(false);
                // The picture frame is shown only for STATUS and SKIN.
                Lobby_Tab_Character_PicFrame.Instance.gameObject.SetActive(true);
                
                gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelCharacterTabType.STATUS.ToString());
                MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();

                Selected_Char_Name_Title = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Character, "Stats");
                
                break;

                case PanelCharacterTabType.STORY :

                Lobby_Tab_Character_Status.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Story.Instance.gameObject.SetActive(true);
                Lobby_Tab_Character_Help.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Skin.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_PicFrame.Instance.gameObject.SetActive(false);
                    
                gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelCharacterTabType.STORY.ToString());
                MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStory();

                // STORY and HELP use the selected character's own title; STATUS and SKIN use fixed
                // localized headings.
                Selected_Char_Name_Title = LobbyResult.selectedChar.CharData.Title;

                break;

                case PanelCharacterTabType.HELP :

                Lobby_Tab_Character_Status.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Story.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Help.Instance.gameObject.SetActive(true);
                Lobby_Tab_Character_Skin.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_PicFrame.Instance.gameObject.SetActive(false);
                    
                Selected_Char_Name_Title = LobbyResult.selectedChar.CharData.Title;
                gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelCharacterTabType.HELP.ToString());

                MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterHelp();
                break;

                case PanelCharacterTabType.SKIN :

                Lobby_Tab_Character_Status.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Story.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Help.Instance.gameObject.SetActive(false);
                Lobby_Tab_Character_Skin.Instance.gameObject.SetActive(true);
                Lobby_Tab_Character_PicFrame.Instance.gameObject.SetActive(true);

                gameObject.GetComponent<Lobby_Tab_Control>().SelectTab(PanelCharacterTabType.SKIN.ToString());
                MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterSkin();
                    
                Selected_Char_Name_Title = LocalizationControl.GetTextData(eTextPath_01.Lobby_RUI, eTextPath_02.Character, "Skin_Head");
                   
                //구입하지 않은 캐릭터 스킨을 장착하고 로비에 돌아왔을 때의 방어코드.
                if(LobbyResult.selectedChar.activeCharacterSkinType != 0)
                {
                    // FindIndex returns -1 when no skin in selectedCharSkinList has the active
                    // type, and that -1 is passed on to ChangeSelcetedPrivewSkin unchanged.
                    int skinIndex = LobbyResult.selectedCharSkinList.FindIndex((BlackSurvival.Model.CharacterSkin  _skin) => {
                        return _skin.characterSkinType == LobbyResult.selectedChar.activeCharacterSkinType;
                    });
                    Lobby_Tab_Character_Skin.Instance.ChangeSelcetedPrivewSkin(skinIndex);
                }

                break;
            }

        }
    }

    /// <summary>
    /// Character Panel로 돌아가는 메소드.
    /// </summary>
    public void ReturnStatusTab()
    {
        // Acts on the static Instance rather than this. It shows the panel first, then either
        // switches to STATUS or, if STATUS is already set, only refreshes its data.
        MonoBehaviourInstance<LayerControl>.Instance.ShowPanel(Instance.gameObject);

        //탭의 상태가 스테이터스 탭인지 아닌지 확인.
        if (Instance.Tab_Char_Panel_Type != PanelCharacterTabType.STATUS)
            Instance.Tab_Char_Panel_Type = PanelCharacterTabType.STATUS;
        else
            MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();
    }

    public void ReturnStatusTabFromRecord()
    {
        UIPanel scenarioPanel = Lobby_Experiment_Scenario.Instance.gameObject.GetComponent<UIPanel>();

        // The scenario panel's depth is set to one less than this panel's, so NGUI draws it
        // beneath this panel before both calls below run.
        scenarioPanel.depth = this.gameObject.GetComponent<UIPanel>().depth - 1;
        Lobby_Experiment_Scenario.Instance.GoCharacterTab();
        ReturnStatusTab();
    }

    public void OnClickCharacter(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_SLIDE);
        string _gameObjName = StringUtil.GetLastIndexString(_gameObj.name);

        if (_gameObjName == null)
            return;

        switch (_gameObjName)
        {
            case "Close":
                //캐릭터 교체 Command를 보내때 Catcher에 Stack이 쌓임.
                //Lobby를 종료한 후 Commad에 쌓여있던 Stack delegate를 비워줌.
                Lobby_Tab_Character_Skin.Instance.disposeRf();
                MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
                break;
            case "STATUS" :
                // Clicking STATUS while it is active refreshes its data, while clicking STORY or
                // HELP while active does nothing.
                if (Tab_Char_Panel_Type != PanelCharacterTabType.STATUS)
                    Tab_Char_Panel_Type = PanelCharacterTabType.STATUS;
                else
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInTabCharacterStatus();
                break;

            case "STORY":
                if (Tab_Char_Panel_Type != PanelCharacterTabType.STORY)
                    Tab_Char_Panel_Type = PanelCharacterTabType.STORY;
                break;

            case "HELP" :
                if (Tab_Char_Panel_Type != PanelCharacterTabType.HELP)
                    Tab_Char_Panel_Type = PanelCharacterTabType.HELP;
                break;

            case "SKIN" :
                // SKIN does not assign Tab_Char_Panel_Type here. It hands the selected character's
                // class and 0 to GetSelectedCharSkinListAndShowPanel, and a click while SKIN is
                // already active does nothing.
                if (Tab_Char_Panel_Type != PanelCharacterTabType.SKIN)
                    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.GetSelectedCharSkinListAndShowPanel(LobbyResult.selectedChar.characterClass,0);
                //보유한 스킨 리스트와 현재 선택된 캐릭터는 뷰를 활성화 할 때 갱신이 된다.
                break;
        }

    }
}
