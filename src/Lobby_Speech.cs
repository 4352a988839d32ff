/*
 * Lets the user edit two stored phrases, LobbyResult.user.lastword and LobbyResult.user.watchword,
 * each through its own input box. InitConnectObject must run before the panel is first enabled,
 * because OnEnable calls RefeshTotalUIDataInThisPanel, which writes into the labels and inputs
 * that InitConnectObject looks up. Button clicks reach OnClickSpeech, which picks a handler from
 * the last part of the clicked object's name. Each modify handler validates the typed text and
 * sends it through Lobby_Request_Manager. On success it refreshes the speech data and shows a
 * notice.
 */
using System;
using UnityEngine;
using BlackSurvival.Model;

public class Lobby_Speech : Lobby_Panel_Parent {

    /// <summary>
    /// Backing field for a singleton handle; nothing in this class assigns it, so it stays null
    /// until outside code uses the public setter.
    /// </summary>
    private static Lobby_Speech instance = null;
    public static Lobby_Speech Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    private UILabel lbSpeechWill_Guide = null;
    private UILabel lbSpeechBattle_Guide = null;
    private UILabel lbSpeechWill = null;
    private UILabel lbSpeechBattle = null;
    private UIInput inputSpeechWill = null;
    private UIInput inputSpeechBattle = null;

    public void InitConnectObject()
    {
        // The label and the input for each phrase come from the same child object, so the UILabel
        // text and the UIInput value read later belong to one node.
        lbSpeechWill = gameObject.transform.FindChild("UIPart_Will_Speech/Input_Will_Speech").GetComponent<UILabel>();
        lbSpeechBattle = gameObject.transform.FindChild("UIpart_Battle_Speech/Input_Battle_Speech").GetComponent<UILabel>();

        inputSpeechWill = gameObject.transform.FindChild("UIPart_Will_Speech/Input_Will_Speech").GetComponent<UIInput>();
        inputSpeechBattle = gameObject.transform.FindChild("UIpart_Battle_Speech/Input_Battle_Speech").GetComponent<UIInput>();

        lbSpeechWill_Guide = gameObject.transform.FindChild("UIPart_Will_Speech/Label_Wiil_Speech_Guide").GetComponent<UILabel>();
        lbSpeechBattle_Guide = gameObject.transform.FindChild("UIpart_Battle_Speech/Label_Battle_Speech_Guide").GetComponent<UILabel>();

        // Only the guide labels get localized text here; the phrase labels are filled on each
        // enable.
        lbSpeechWill_Guide.text = LocalizationDB.Dynamic("Lobby_LUI/Chat/Input_Will");
        lbSpeechBattle_Guide.text = LocalizationDB.Dynamic("Lobby_LUI/Chat/Input_Greeting");
    }

    void OnEnable()
    {
        RefeshTotalUIDataInThisPanel();
    }

    public void RefeshTotalUIDataInThisPanel()
    {
        // Puts the stored phrases back on screen and clears both inputs; every handler below that
        // does not return early ends here.
        lbSpeechWill.text = LobbyResult.user.lastword;
        lbSpeechBattle.text = LobbyResult.user.watchword;

        inputSpeechWill.value = string.Empty;
        inputSpeechBattle.value = string.Empty;
    }

    //유언 
    public void OnClickModifyWill()
    {
        // An empty input is rejected with an alert, but any non-empty text passes this check, so a
        // single space (length 1) goes on to validation.
        if (inputSpeechWill.value.Length < 1)
        {
            PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("유언으로 공백은 사용할 수 없습니다."));
            return;
        }

        // If the typed text equals the stored phrase, no request is sent and only the panel reset
        // at the end runs.
        if (!LobbyResult.user.lastword.Equals(inputSpeechWill.value))
        {
            ArchLogger.Log("[Speech] 유언 요청 = Before : " + inputSpeechWill.gameObject.GetComponent<UILabel>().text);

            // The checks read the UILabel text, not the input value. A true result from
            // HasSpecialCharacter rejects the text. Special characters are checked before banned words,
            // and each rejection clears the input and stops.
            if (StringUtil.HasSpecialCharacter(inputSpeechWill.gameObject.GetComponent<UILabel>().text))
            {
                inputSpeechWill.value = string.Empty;
                PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("특수문자가 포함되어 있습니다."));
                return;
            }

            if (SwearWordManager.Instance.IsSwearWordChat(inputSpeechWill.gameObject.GetComponent<UILabel>().text))
            {
                inputSpeechWill.value = string.Empty;
                PopUpControl.inst.Warning(LocalizationDB.Dynamic("금지 단어가 포함되어 있습니다."));
                return;
            }

            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetSpeechWill(
                inputSpeechWill.gameObject.GetComponent<UILabel>().text,
                delegate
                {
                    //값을 갱신함.
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInSpeech();
                    //팝업
                    //알림
                    //유언이 변경되었습니다.
                    PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("유언이 변경되었습니다."),null);
                }
            );
        }

        // Runs as soon as SetSpeechWill returns, not from its callback, so the refreshed panel
        // reads whatever LobbyResult.user.lastword holds at that moment.
        RefeshTotalUIDataInThisPanel();
    }

    public void OnClickModifyBattle()
    {
        // Unlike the will input, an empty battle input returns silently, with no alert and no
        // panel reset.
        if (inputSpeechBattle.value.Length < 1)
        {
            return;
        }

        // Same order as the will handler: compare with the stored watchword, log, reject on
        // special characters, then on banned words, then send.
        if (!LobbyResult.user.watchword.Equals(inputSpeechBattle.value))
        {
            ArchLogger.Log("[Speech] 전투대사 요청 = Before : " + inputSpeechBattle.gameObject.GetComponent<UILabel>().text);

            if (StringUtil.HasSpecialCharacter(inputSpeechBattle.gameObject.GetComponent<UILabel>().text))
            {
                inputSpeechBattle.value = string.Empty;
                PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("특수문자가 포함되어 있습니다."));
                return;
            }

            if (SwearWordManager.Instance.IsSwearWordChat(inputSpeechBattle.gameObject.GetComponent<UILabel>().text))
            {
                inputSpeechBattle.value = string.Empty;
                PopUpControl.inst.Warning(LocalizationDB.Dynamic("금지 단어가 포함되어 있습니다."));
                return;
            }

            MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetSpeechBattle(
                inputSpeechBattle.gameObject.GetComponent<UILabel>().text,
                delegate
                {
                    MonoBehaviourInstance<Lobby_UIData_Refresher>.Instance.RefreshUIDataInSpeech();
                    //팝업
                    //전투대사가 변경 되었습니다.
                    PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("전투대사가 변경 되었습니다."),null);
                }
            );
        }

        // As with the will handler, this reset does not wait for the SetSpeechBattle callback.
        RefeshTotalUIDataInThisPanel();
    }

    private void OnClickSpeech(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        // GetLastIndexString reduces the object name to its routing tag; a null tag is ignored,
        // and a tag matching no case does nothing.
        string _tag = StringUtil.GetLastIndexString(_gameObj.name);

        if (_tag == null)
            return;

        switch (_tag)
        {
            case "Close" : 
                // Closes whichever panel LayerControl holds last.
                MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
                break;
            case "ModifyWill" : 
                OnClickModifyWill();
                break;
            case "ModifyBattle":
                OnClickModifyBattle();
                break;
        }

    }
}
