/*
 * Runs two repeating Unity invokes on this object. One fires every second and refreshes whichever
 * lobby screens are active; the other fires every 0.05 seconds and updates currency animation.
 * Only the per-second timer has a cancel method.
 */
using UnityEngine;

public class Lobby_Char_Status_Timer : MonoBehaviourInstance<Lobby_Char_Status_Timer>
{
    private const long CHECK_TIME_UNIT = 1L;

    private const float FAST_TICK = 0.05f;

    public void StartCharStatusTimer()
    {
        // The first call comes after one second and repeats every second. The string has to match
        // the refresh method's name.
        InvokeRepeating("RefreshLobbyResultCharDataAndPanelUIData", CHECK_TIME_UNIT, CHECK_TIME_UNIT);
    }

    public void StartFastTimer()
    {
        // Fires 20 times per second.
        InvokeRepeating("RefreshFastTimer", FAST_TICK, FAST_TICK);
    }

    public void CloseCharStatusTimer()
    {
        // Cancels only the per-second refresh; the fast timer keeps running.
        CancelInvoke("RefreshLobbyResultCharDataAndPanelUIData");
    }

    private void RefreshLobbyResultCharDataAndPanelUIData()
    {
        // 메인씬
        if (Lobby_Main.Instance != null && Lobby_Main.Instance.gameObject.activeSelf &&
            LayerControl.Instance.layerList.Count == 0)
        {
            // Runs only while the main screen is active and LayerControl holds no layers, so any
            // open popup pauses this refresh.
            Lobby_UIData_Refresher.Instance.RefreshUIDataEnterCharPicFrameInMainPerSecond();
        }

        // 캐릭선택
        if (Lobby_Select_Character.Instance != null && Lobby_Select_Character.Instance.gameObject.activeSelf)
        {
            Lobby_UIData_Refresher.Instance.RefreshUIDataSelectCharListInSelectCharPerSecond();
        }

        // 캐릭터 정보
        if (Lobby_Tab_Character.Instance != null && Lobby_Tab_Character.Instance.gameObject.activeSelf &&
            Lobby_Tab_Character_PicFrame.Instance.gameObject.activeSelf)
        {
            // Both character refreshes need the character tab to be active, and each also needs
            // its own sub-panel to be active.
            Lobby_UIData_Refresher.Instance.RefreshUIDataSelectedCharPicFrameInCharacterStatusPerSecond();
        }

        // 캐릭터 정보
        if (Lobby_Tab_Character.Instance != null && Lobby_Tab_Character.Instance.gameObject.activeSelf &&
            Lobby_Tab_Character_Status.Instance.gameObject.activeSelf)
        {
            Lobby_UIData_Refresher.Instance.RefreshUIDataSelectedCharStatusInCharacterStatusPerSecond();
        }
    }

    private void RefreshFastTimer()
    {
        Lobby_Currency_Animation.Instance.StartUpdate();
    }
}
