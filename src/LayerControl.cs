/*
 * Keeps a stack of UI panels in layerList, with the last entry as the top panel on screen. Showing
 * a panel pushes it, fades and animates it in, and hides the panel under it once the fade-in
 * finishes. Closing fades the top panel out, pops it and turns the new top back on without a fade.
 * A shared back-shade panel is kept BACK_SHADE_BASE_DEPTH below the top panel: it fades in with
 * the first layer and fades out when the stack empties. Requests made while the top panel's
 * FadeControl is fading are either deferred by coroutines or dropped, and the before/after
 * animation hooks are cleared each time they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Other code reaches this object through LayerControl.Instance, and that same instance is
/// registered as a fade-in event target.
/// </summary>
public class LayerControl : MonoBehaviourInstance<LayerControl>
{
    public delegate void Onfinished_Ani_Show();

    public delegate void Onfinished_Ani_Close();

    public delegate void OnBeforeEvent_Ani_Show();

    public delegate void OnBeforeEvent_Ani_Close();

    private const string SPRITE_BACK_SHADE_NAME = "Bg_Back_Shade_CloseLastPanel";
    /// <summary>
    /// Handed to a FadeControl as a method name, so it has to stay equal to the name of
    /// DeActiveSecondPanel.
    /// </summary>
    private const string DEACTIVE_SECOND_PANEL_METHOD = "DeActiveSecondPanel";
    /// <summary>
    /// Method name set on the top panel's own FadeControl, so it has to match
    /// FadeControl.ClearEventList.
    /// </summary>
    private const string RETURN_AFTER_FADE_IN_METHOD = "ClearEventList";
    /// <summary>
    /// Subtracted from a panel depth; a top panel at depth 50 puts the shade at 47, drawn behind
    /// it.
    /// </summary>
    private const int BACK_SHADE_BASE_DEPTH = 3;
    /// <summary>
    /// Matched against GetLastIndexString of the clicked object's name in OnClickPanelBackShade.
    /// </summary>
    private const string CLICK_METHOD_CALL_NAME = "Shade";

    public bool flagGUI = false;
    /// <summary>
    /// The stack: index 0 is the bottom panel and the last index is the top. Start replaces it with
    /// an empty list.
    /// </summary>
    public List<GameObject> layerList;
    /// <summary>
    /// The shade must carry a UIPanel for its depth and a child Spr_Back_Shade with a
    /// UIButtonMessage.
    /// </summary>
    public GameObject panelBackShade;

    /// <summary>
    /// When false, panels are switched with SetActive only, and a covered panel is hidden at once
    /// instead of after a fade-in.
    /// </summary>
    public bool onFadeEffect = true;

    private Transform transBgBackShade;

    /// <summary>
    /// Each of these four hooks fires once: its Excute method calls it and then sets it to null, so
    /// it must be set again before every show or close.
    /// </summary>
    public Onfinished_Ani_Show callbackOnfinished_Ani_Show;
    public Onfinished_Ani_Close callbackOnfinished_Ani_Close;

    public OnBeforeEvent_Ani_Show callbackBeforeEvent_Ani_Show;
    public OnBeforeEvent_Ani_Close callbackBeforeEvent_Ani_Close;

    public void SetCallbackOnfinished_Ani_Show(Onfinished_Ani_Show _callbackMethod) { callbackOnfinished_Ani_Show = _callbackMethod; }

    public void SetCallbackOnfinished_Ani_Close(Onfinished_Ani_Close _callbackMethod) { callbackOnfinished_Ani_Close = _callbackMethod; }

    public void SetCallbackBeforeEvent_Ani_Show(OnBeforeEvent_Ani_Show _callbackMethod) { callbackBeforeEvent_Ani_Show = _callbackMethod; }

    public void SetCallbackBeforeEvent_Ani_Close(OnBeforeEvent_Ani_Close _callbackMethod) { callbackBeforeEvent_Ani_Close = _callbackMethod; }

    /// <summary>
    /// Returns null on an empty stack instead of letting GetLastLayerIndex return 0.
    /// </summary>
    public GameObject GetLastPanel()
    {
        if (!IsLayerExist())
        {
            return null;
        }

        return layerList[GetLastLayerIndex()];
    }

    // Use this for initialization
    private void Start()
    {
        layerList = new List<GameObject>();
    }

    /// <summary>
    /// Duplicates are refused with a warning, so a panel appears in the stack at most once.
    /// </summary>
    public void AddLayer(GameObject _gameObjAdd)
    {
        if (!layerList.Contains(_gameObjAdd))
        {
            layerList.Add(_gameObjAdd);
        }
        else
        {
            ArchLogger.Warning("[LayerControl] AddLayer : already contains {0} In layerlist", _gameObjAdd.name);
        }
    }

    private void RemoveLayer(GameObject _gameObjRemove)
    {
        if (!IsLayerExist())
        {
            return;
        }

        if (layerList.Contains(_gameObjRemove))
        {
            layerList.Remove(_gameObjRemove);
        }
    }

    /// <summary>
    /// Only the empty-list case is guarded, so _Index must already be in range.
    /// </summary>
    private void RemoveLayerByIndex(int _Index)
    {
        if (!IsLayerExist())
        {
            return;
        }

        layerList.RemoveAt(_Index);
    }

    private void RemoveLayerLastIndex()
    {
        if (!IsLayerExist())
        {
            return;
        }

        layerList.RemoveAt(GetLastLayerIndex());
    }

    /// <summary>
    /// Collapses the stack to selectedPanel alone, turning every other listed panel off with no
    /// fade, close hook or close event.
    /// </summary>
    private void RemoveLayersExceptSelectedPanel(GameObject selectedPanel)
    {
        if (!IsLayerExist())
        {
            return;
        }

        // A covered panel is hidden only when the panel above it has faded in, so one still shown
        // under a fading panel is hidden here.
        foreach (GameObject panel in layerList)
        {
            if (panel != selectedPanel)
            {
                panel.SetActive(false);
            }
        }

        layerList.Clear();
        layerList.Add(selectedPanel);
    }

    public bool IsLayerExist()
    {
        if ((layerList != null) && (layerList.Count > 0))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True only when the panel is in the stack and something sits above it. With three layers, a
    /// panel at index 1 gives true and one at index 2 gives false.
    /// </summary>
    public bool IsExistHighLayer(GameObject _gameObjAdd)
    {
        int iFindIndex = layerList.FindIndex(x => x.gameObject == _gameObjAdd);

        if (iFindIndex < 0)
        {
            ArchLogger.Debug("Layer가 존재하지 않음 : " + _gameObjAdd.name);
            return false;
        }

        if (iFindIndex >= (layerList.Count - 1))
        {
            ArchLogger.Debug("상위 레이어 존재X: " + _gameObjAdd.name);
            return false;
        }

        ArchLogger.Debug("상위 레이어 존재O: " + _gameObjAdd.name);

        return true;
    }

    private bool IsLayerExistByIndex(int _index)
    {
        if (_index >= 0 && layerList.Count > _index)
        {
            return true;
        }

        return false;
    }

    private bool IsLayerExistOverOne()
    {
        if (layerList.Count > 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True exactly when the stack holds one layer, which is the state right after the first push.
    /// </summary>
    private bool IsLayerFirstCreate()
    {
        if ((layerList.Count > 0) && (layerList.Count < 2))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns 0 on an empty stack, which is also a valid index, so callers check IsLayerExist
    /// first.
    /// </summary>
    public int GetLastLayerIndex()
    {
        if (IsLayerExist())
        {
            return layerList.Count - 1;
        }

        return 0;
    }

    /// <summary>
    /// With one layer this gives -1 and with none it gives 0, so callers guard it with
    /// IsLayerExistByIndex.
    /// </summary>
    public int GetLastLayerOfSecondIndex()
    {
        if (IsLayerExist())
        {
            return layerList.Count - 2;
        }

        return 0;
    }

    public bool IsSameLayerExist(GameObject _gameObjAdd)
    {
        if (layerList.Contains(_gameObjAdd))
        {
            Debug.Log("[LayerControl]같은 레이어 존재함 = " + _gameObjAdd.name);
            return true;
        }

        return false;
    }

    private void CheckHaveFadeControlComponent(GameObject _gameObj)
    {
        if (!_gameObj.GetComponent<FadeControl>())
        {
            _gameObj.AddComponent<FadeControl>();
        }
    }

    public void ShowPanel(GameObject go)
    {
        ShowPanel(go, null);
    }

    /// <summary>
    /// Does nothing for an already active panel. If the top panel is still fading, the show is
    /// retried by WaitingShowPanel after that fade ends.
    /// </summary>
    public void ShowPanel(GameObject go, Action onfinishAction)
    {
        if (go.activeSelf)
        {
            return;
        }

        if (IsLayerExist() && layerList[GetLastLayerIndex()].GetComponent<FadeControl>().IsFading)
        {
            ArchLogger.Warning("[LayerControl.ShowPanel] exsit fading layer = {0}", layerList[GetLastLayerIndex()].name);
            StartCoroutine(WaitingShowPanel(layerList[GetLastLayerIndex()], go, onfinishAction));
            return;
        }

        ActivatePanel(go, onfinishAction);
    }

    /// <summary>
    /// Polls once per frame until the given panel stops fading. ActivatePanel then checks the
    /// current top again, so a newer fade can defer it once more.
    /// </summary>
    IEnumerator WaitingShowPanel(GameObject fadingPanel, GameObject openPanel, Action onFinishCallBack)
    {
        while (fadingPanel.GetComponent<FadeControl>().IsFading)
        {
            yield return new WaitForEndOfFrame();
        }

        ActivatePanel(openPanel, onFinishCallBack);
    }

    private void ActivatePanel(GameObject go, Action onFinishCallBack)
    {
        if (go.activeSelf)
        {
            return;
        }

        if (IsLayerExist() && layerList[GetLastLayerIndex()].GetComponent<FadeControl>().IsFading)
        {
            ArchLogger.Warning("[LayerControl.ActivePanel] exsit fading layer = {0}", layerList[GetLastLayerIndex()].name);
            StartCoroutine(WaitingShowPanel(layerList[GetLastLayerIndex()], go, onFinishCallBack));
            return;
        }

        // Showing a panel that is already listed moves it to the top instead of adding a second
        // copy.
        if (IsSameLayerExist(go))
        {
            RemoveLayer(go);
        }

        AddLayer(go);
        // This must follow AddLayer so that the new panel is the top whose fade-in gets the
        // hide-below handler.
        SetEventTargetForDeActiveSecondPanel();

        // A Lobby_Panel_Parent with isBackShadeOn false hides the shade outright. Panels without
        // that component always get the shade.
        Lobby_Panel_Parent lobbyPanelParent = go.GetComponent<Lobby_Panel_Parent>();

        if (lobbyPanelParent != null)
        {
            if (lobbyPanelParent.isBackShadeOn)
            {
                CheckBackShade(true);
            }
            else
            {
                panelBackShade.SetActive(false);
            }
        }
        else
        {
            CheckBackShade(true);
        }

        // Runs after the push, so the count already includes the new panel; one layer switches the
        // back key to CLOSE.
        CheckLayerCountAndExecuteLobbyFucntionAtClosePanel();

        // The before-show hook runs ahead of the fade and the tween.
        ExcuteBeforeEvent_Ani_Show();

        if (onFadeEffect)
        {
            FadeIn_LayerControl(layerList[GetLastLayerIndex()]);
        }
        else
        {
            // This branch relies on the panel already having a FadeControl, because only the fade
            // path adds one.
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().onFadeEffect = false;
            layerList[GetLastLayerIndex()].SetActive(true);
        }

        if (onFinishCallBack != null)
        {
            // Runs right after the panel is activated, not when its animation ends.
            onFinishCallBack.Invoke();
        }
    }

    /// <summary>
    /// Unlike ShowPanel, a call made while the top panel is fading is dropped instead of deferred,
    /// isBackShadeOn is ignored, and the shade is always faded in.
    /// </summary>
    public void ShowPanelAndForceBackShade(GameObject _gameObjAdd)
    {
        if (_gameObjAdd.activeSelf)
        {
            return;
        }

        if (IsLayerExist() && layerList[GetLastLayerIndex()].GetComponent<FadeControl>().IsFading)
        {
            return;
        }

        if (IsSameLayerExist(_gameObjAdd))
        {
            RemoveLayer(_gameObjAdd);
        }

        AddLayer(_gameObjAdd);
        SetEventTargetForDeActiveSecondPanel();

        // Uses the bottom panel's depth, so the shade sits under every open panel. A bottom depth
        // of 10 places it at 7.
        ChangeDepthBackShadeByUIPanel(layerList[0].GetComponent<UIPanel>().depth);
        ShowBackShadeFade();

        CheckLayerCountAndExecuteLobbyFucntionAtClosePanel();

        ExcuteBeforeEvent_Ani_Show();

        if (onFadeEffect)
        {
            FadeIn_LayerControl(layerList[GetLastLayerIndex()]);
        }
        else
        {
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().onFadeEffect = false;
            layerList[GetLastLayerIndex()].SetActive(true);
        }
    }

    /// <summary>
    /// Ignored while the top panel is fading. Otherwise it starts the top panel's fade-out and then
    /// pops it, while the panel stays visible until its FadeControl finishes.
    /// </summary>
    public void CloseLastPanel()
    {
        if (!IsLayerExist())
        {
            return;
        }

        if (layerList[GetLastLayerIndex()].GetComponent<FadeControl>().IsFading)
        {
            return;
        }

        if (onFadeEffect)
        {
            FadeOut_LayerControl(layerList[GetLastLayerIndex()]);
        }
        else
        {
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().onFadeEffect = false;
            layerList[GetLastLayerIndex()].SetActive(false);
        }

        // The close hook and CheckExceptionEventWhenCloseLastPanel run before the pop, because the
        // second one reads the top slot, which still holds the closing panel.
        ExcuteBeforeEvent_Ani_Close();

        CheckExceptionEventWhenCloseLastPanel(layerList[GetLastLayerIndex()]);

        RemoveLayerLastIndex();
        CheckLayerCountAndExecuteLobbyFucntionAtClosePanel();
        // Fades the shade out if the stack is now empty; otherwise it moves the shade under the
        // new top.
        CheckBackShade(false);
        // The new top was hidden when it was covered, so it is turned back on here without a fade.
        ShowLastLayerOfSecondPanel();
    }

    private void ShowLastLayerOfSecondPanel()
    {
        if (IsLayerExist())
        {
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().onFadeEffect = false;
            layerList[GetLastLayerIndex()].SetActive(true);
        }
    }

    /// <summary>
    /// Needs at least two layers. With fading on, DeActiveSecondPanel is set to run when the new
    /// top finishes fading in, so the panel under it stays visible during the fade. Without fading,
    /// that panel is hidden at once.
    /// </summary>
    private void SetEventTargetForDeActiveSecondPanel()
    {
        if (!IsLayerExistOverOne())
        {
            return;
        }

        if (onFadeEffect)
        {
            CheckHaveFadeControlComponent(layerList[GetLastLayerIndex()]);
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().Event_Target_Class_Fade_In = LayerControl.Instance;
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().Method_Onfinished_Fade_In = DEACTIVE_SECOND_PANEL_METHOD;
        }
        else
        {
            DeActiveSecondPanel();
        }
    }

    /// <summary>
    /// Runs when the top panel finishes fading in. It first points that panel's fade-in handler at
    /// its own ClearEventList, so later fade-ins of the same reused panel do not hide a layer
    /// again. Then it turns off the panel just below the top.
    /// </summary>
    private void DeActiveSecondPanel()
    {
        if (onFadeEffect)
        {
            CheckHaveFadeControlComponent(layerList[GetLastLayerIndex()]);

            // panel을 공용으로 사용하므로 이전 패킷 콜백을 지우고 새로 등록 해줘힘.
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().ClearEventList();
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().Event_Target_Class_Fade_In = layerList[GetLastLayerIndex()].GetComponent<FadeControl>();
            layerList[GetLastLayerIndex()].GetComponent<FadeControl>().Method_Onfinished_Fade_In = RETURN_AFTER_FADE_IN_METHOD;
            // With a single layer the index is -1, so nothing is hidden.
            if (IsLayerExistByIndex(GetLastLayerOfSecondIndex()))
            {
                layerList[GetLastLayerOfSecondIndex()].SetActive(false);
            }

            return;
        }

        if (IsLayerExistByIndex(GetLastLayerOfSecondIndex()))
        {
            layerList[GetLastLayerOfSecondIndex()].SetActive(false);
        }
    }

    /// <summary>
    /// Keeps only the top panel, then closes it through CloseLastPanel once its fade has ended.
    /// </summary>
    public void CloseAllPanel()
    {
        if (!IsLayerExist())
        {
            return;
        }

        RemoveLayersExceptSelectedPanel(layerList[GetLastLayerIndex()]);
        StartCoroutine(WaitingPanelAppearAni(() => { CloseLastPanel(); }));
    }

    IEnumerator WaitingPanelAppearAni(Action onFinishCallBack)
    {
        while (IsLayerExist() && layerList[GetLastLayerIndex()].GetComponent<FadeControl>().IsFading)
        {
            yield return new WaitForEndOfFrame();
        }

        if (onFinishCallBack != null)
        {
            onFinishCallBack.Invoke();
        }
    }

    /// <summary>
    /// On an empty stack the callback runs at once; otherwise WaitFading closes the top panel and
    /// calls the callback later.
    /// </summary>
    public void CloseAllPanel(Action callback)
    {
        if (!IsLayerExist())
        {
            if (callback != null)
            {
                callback.Invoke();
            }
            return;
        }

        RemoveLayersExceptSelectedPanel(layerList[GetLastLayerIndex()]);
        StartCoroutine(WaitFading(callback));
    }

    /// <summary>
    /// Waits for the top panel to stop fading, closes it, then waits for the shade's fade-out
    /// before calling back. The shade wait is skipped when the shade has no FadeControl.
    /// </summary>
    IEnumerator WaitFading(Action onFinishCallBack)
    {
        while (IsLayerExist() && layerList[GetLastLayerIndex()].GetComponent<FadeControl>().IsFading)
        {
            yield return new WaitForEndOfFrame();
        }

        CloseLastPanel();

        while (panelBackShade.GetComponent<FadeControl>() && panelBackShade.GetComponent<FadeControl>().IsFading)
        {
            yield return new WaitForEndOfFrame();
        }

        if (onFinishCallBack != null)
        {
            onFinishCallBack.Invoke();
        }
    }

    #region 레이어 팝업 연출용

    /// <summary>
    /// Forces the FadeControl's fade flag on and starts FadeOut. Passing isNeedOpenAni false, as
    /// the shade calls do, skips the slide-out tween.
    /// </summary>
    private void FadeOut_LayerControl(GameObject _gameObj, bool isNeedOpenAni = true)
    {
        CheckHaveFadeControlComponent(_gameObj);
        _gameObj.GetComponent<FadeControl>().onFadeEffect = true;
        _gameObj.GetComponent<FadeControl>().FadeOut();

        // 팝업 열릴때 Ani
        if (isNeedOpenAni)
        {
            if (_gameObj.GetComponent<Lobby_Panel_Parent>())
            {
                if (_gameObj.GetComponent<Lobby_Panel_Parent>().isNeedAppearAni)
                {
                    PlayAni_Layer_Out(_gameObj.transform);
                }
            }
            else
            {
                PlayAni_Layer_Out(_gameObj.transform);
            }
        }
    }

    /// <summary>
    /// The tween starts before SetActive(true), and panels whose Lobby_Panel_Parent has
    /// isNeedAppearAni false get the fade without the tween.
    /// </summary>
    public void FadeIn_LayerControl(GameObject _gameObj, bool isNeedOpenAni = true)
    {
        CheckHaveFadeControlComponent(_gameObj);
        _gameObj.GetComponent<FadeControl>().onFadeEffect = true;

        // 팝업 열릴때 Ani
        if (isNeedOpenAni)
        {
            if (_gameObj.GetComponent<Lobby_Panel_Parent>())
            {
                if (_gameObj.GetComponent<Lobby_Panel_Parent>().isNeedAppearAni)
                {
                    PlayAni_Layer_In(_gameObj.transform);
                }
            }
            else
            {
                PlayAni_Layer_In(_gameObj.transform);
            }
        }

        _gameObj.SetActive(true);
    }

    /// <summary>
    /// With true, the shade is moved under the top panel, and it fades in only for the first layer.
    /// With false, an empty stack fades the shade out; otherwise the shade is moved under the new
    /// top.
    /// </summary>
    private void CheckBackShade(bool IsShowPanel)
    {
        if (IsShowPanel)
        {
            ChangeDepthBackShadeByUIPanel(layerList[GetLastLayerIndex()].GetComponent<UIPanel>().depth);
            if (IsLayerFirstCreate())
            {
                ShowBackShadeFade();
            }
        }
        else
        {
            if (!IsLayerExist())
            {
                CloseBackShadeFade();
                return;
            }

            ChangeDepthBackShadeByUIPanel(layerList[GetLastLayerIndex()].GetComponent<UIPanel>().depth);
        }
    }

    private void ChangeDepthBackShadeByUIPanel(int _depth)
    {
        panelBackShade.GetComponent<UIPanel>().depth = _depth - BACK_SHADE_BASE_DEPTH;
    }

    /// <summary>
    /// Skipped when the shade is already active, so repeated pushes do not restart its fade.
    /// </summary>
    private void ShowBackShadeFade()
    {
        if (panelBackShade.activeSelf)
        {
            return;
        }

        FadeIn_LayerControl(panelBackShade, false);
    }

    private void CloseBackShadeFade()
    {
        if (!panelBackShade.activeSelf)
        {
            return;
        }

        FadeOut_LayerControl(panelBackShade, false);
    }

    #endregion 레이어 팝업 연출용

    #region 팝업 애니 구현

    // 팝업 열기
    public void PlayAni_Layer_In(Transform _transLayer)
    {
        // DOKill stops any running tween on the transform. The panel then snaps to -30 degrees at
        // (310, -645) and tweens to the origin and zero rotation over 0.5 seconds; the show hook
        // fires when the move completes.
        _transLayer.DOKill();
        _transLayer.localRotation = Quaternion.Euler(0, 0, -30);
        _transLayer.localPosition = new Vector2(310, -645);
        _transLayer.DOLocalRotate(new Vector3(0, 0, 0), .5f);
        _transLayer.DOLocalMove(Vector3.zero, .5f).OnComplete(ExcuteOnfinished_Ani_Show);
    }

    // 팝업 닫기
    public void PlayAni_Layer_Out(Transform _transLayer)
    {
        _transLayer.DOKill();
        _transLayer.DOLocalRotate(new Vector3(0, 0, 20), .5f);
        // Rotates to 20 degrees and moves to (1265, 722) over 0.5 seconds, then fires the close
        // hook.
        _transLayer.DOLocalMove(new Vector3(1265, 722), .5f).OnComplete(ExcuteOnfinished_Ani_Close);
    }

    #endregion 팝업 애니 구현

    #region 팝업 뒤 pic bg 클릭 => 현재 panel close

    /// <summary>
    /// Clicks are ignored while the shade is fading. With an empty stack the shade just fades out;
    /// otherwise the top panel closes.
    /// </summary>
    private void OnClickPanelBackShade(GameObject _gameObj)
    {
        string lastName = _gameObj.name.GetLastIndexString();

        switch (lastName)
        {
            case CLICK_METHOD_CALL_NAME:
                {
                    if (panelBackShade.GetComponent<FadeControl>() && panelBackShade.GetComponent<FadeControl>().isFading)
                    {
                        return;
                    }

                    if (layerList.Count < 1)
                    {
                        FadeOut_LayerControl(panelBackShade, false);
                        return;
                    }

                    CloseLastPanel();
                }
                break;
        }
    }

    #endregion 팝업 뒤 pic bg 클릭 => 현재 panel close

    #region 팝업 닫을때 뒤에 연출을 위한 함수 들

    /// <summary>
    /// Called after every push and pop. With 0 layers it refreshes the main screen, turns the
    /// speech animation on and sets the back key to QUIT. With 1 layer it turns the speech
    /// animation off and sets the back key to CLOSE. Larger counts change nothing.
    /// </summary>
    public void CheckLayerCountAndExecuteLobbyFucntionAtClosePanel()
    {
        switch (layerList.Count)
        {
            // 팝업이 한개도 없을때
            case 0:
                Lobby_UIData_Refresher.Instance.RefreshUIDataInMainEnterPicFrame();

                Lobby_Main.Instance.SetSpeechAniStatus(true);
                GlobalData.BackKeyStatusInScence = BackKeyStatus.QUIT;
                break;
            // 팝업이 한개 있을때
            case 1:
                Lobby_Main.Instance.SetSpeechAniStatus(false);
                GlobalData.BackKeyStatusInScence = BackKeyStatus.CLOSE;
                break;
            default:
                break;
        }
    }

    // 닫는 팝업중에 특정 이벤트가 필요한 경우 확인 방법
    public void CheckExceptionEventWhenCloseLastPanel(GameObject _closingLastPanel)
    {
        // Cases match the GameObject's name, so a renamed panel no longer triggers its event.
        switch (_closingLastPanel.name)
        {
            // 매칭 관련
            case "Panel_WaitRoom":
                {
                    if (GlobalData.playMode.IsQueueMatch())
                    {
                        Lobby_Main_BG.Instance.EndTearPaper(true);
                    }
                    else
                    {
                        Lobby_Main_BG.Instance.Return_ShowReady();
                    }
                }
                break;

            // 우편함 함수
            case "Panel_Mail":
                {
                    Lobby_Request_Manager.Instance.GetNewPostArrived();
                }
                break;

            case "Panel_Tab_Character":
                {
                    Lobby_Tab_Character_Skin.Instance.disposeRf();

                    // If the Lobby_Experiment_Scenario panel is still stacked, it is refreshed
                    // after the record list request, raised to depth 1200 and given the shade, and
                    // shade clicks are rerouted to OnClickBack.
                    if (layerList.Contains(Lobby_Experiment_Scenario.Instance.gameObject))
                    {
                        Lobby_Request_Manager.Instance.GetCharacterRecordList(() =>
                        {
                            Lobby_Experiment_Scenario.Instance.RefreshCharacterSelect();

                            Lobby_Experiment_Scenario.Instance.gameObject.GetComponent<UIPanel>().depth = 1200;

                            CheckBackShade(true);

                            ChangeCallMethod("OnClickBack");
                        });
                    }
                }
                break;

            case "Panel_Dictionary_Item_Detail":
                {
                    Lobby_Dictionary_Item_Detail.Instance.OnDisableTex();
                }
                break;

            case "Panel_Tab_League":
                {
                    if (Lobby_Tab_League_Fame.Instance.listActiveSelf())
                    {
                        Lobby_Tab_League_Fame.Instance.PlayReserveList();
                    }
                }
                break;
        }
    }

    // 팝업이 열리는 애니메이션이 끝난후 불리울 함수
    public void ExcuteOnfinished_Ani_Show()
    {
        // The hook is cleared after the call, so one registration fires once.
        if (callbackOnfinished_Ani_Show != null)
        {
            callbackOnfinished_Ani_Show();
            callbackOnfinished_Ani_Show = null;
        }
    }

    // 팝업이 닫히는 애니메이션이 끝난후 불리울 함수
    public void ExcuteOnfinished_Ani_Close()
    {
        if (callbackOnfinished_Ani_Close != null)
        {
            callbackOnfinished_Ani_Close();
            callbackOnfinished_Ani_Close = null;
        }
    }

    // 팝업이 열리는 애니메이션이 진행 되기 전에 실행될 함수
    public void ExcuteBeforeEvent_Ani_Show()
    {
        if (callbackBeforeEvent_Ani_Show != null)
        {
            callbackBeforeEvent_Ani_Show();
            callbackBeforeEvent_Ani_Show = null;
        }
    }

    // 팝업이 닫히는 애니메이션이 진행 되기 전에 실행될 함수
    public void ExcuteBeforeEvent_Ani_Close()
    {
        if (callbackBeforeEvent_Ani_Close != null)
        {
            callbackBeforeEvent_Ani_Close();
            callbackBeforeEvent_Ani_Close = null;
        }
    }

    #endregion 팝업 닫을때 뒤에 연출을 위한 함수 들

    #region 팝업 뒤 pic bg의 call method를 변경해주는 함수

    /// <summary>
    /// With an empty name, shade clicks go back to OnClickPanelBackShade; otherwise they send the
    /// given name, for example "OnClickBack".
    /// </summary>
    public void ChangeCallMethod(string methodName = "")
    {
        UIButtonMessage buttonMessage = panelBackShade.transform.FindChild("Spr_Back_Shade").GetComponent<UIButtonMessage>();

        if (methodName == string.Empty)
        {
            buttonMessage.functionName = "OnClickPanelBackShade";
        }
        else
        {
            buttonMessage.functionName = methodName;
        }
    }

    public void OnClickBack()
    {
        Lobby_Experiment_Scenario.Instance.OnClickBack();
    }

    #endregion 팝업 뒤 pic bg의 call method를 변경해주는 함수
}
