/*
 * Routes per-frame key handling to one cursor controller per in-game state and wraps Unity's key
 * queries. Update forwards to whichever controller SetCurrentState last selected. Switching calls
 * ExitState on the old controller before EnterState on the new one, and OnDestroy releases every
 * mapped controller.
 */
using System.Collections.Generic;
using UnityEngine;
using WindowsInput;

/// <summary>
/// Switches which key controller receives input; Init fills the entry map with one cursor controller
/// per state, so the panels must exist before it runs.
/// </summary>
internal class Ingame_StateMachine : SingletonMonoBehaviour<Ingame_StateMachine>
{
    private Dictionary<IngameState, IKeyController> entry = new Dictionary<IngameState, IKeyController>();

    private IngameState currentState;

    private IKeyController currentController;

    public void Init()
    {
        entry[IngameState.NAVIGATOR] = new NavigatorCursorController();
        entry[IngameState.REMEMBER_BOX] = new RememberCursorController();
        entry[IngameState.REST] = new RestCursurController();
        entry[IngameState.STANCE] = new StanceCursorController();
    }

    void Update()
    {
        if (currentController != null)
        {
            currentController.UpdateKey();
        }
    }

    public void SetCurrentState(IngameState state)
    {
        // Init must run first, because the dictionary indexer throws KeyNotFoundException for a
        // state with no entry. Selecting the current state again exits and re-enters the same
        // controller.
        if (entry[state] != null)
        {
            if (currentController != null)
            {
                currentController.ExitState();
            }
            currentState = state;
            currentController = entry[state];

            currentController.EnterState();
        }
    }

    void OnDestroy()
    {
        foreach (var itr in entry)
        {
            itr.Value.Release();
        }
        
    }
}

namespace WindowsInput
{
    public class WinInput
    {
    	public static bool GetKey(KeyCode key)
    	{
    		return Input.GetKey(key);
    	}

    	public static bool GetKeyDown(KeyCode key)
    	{
    		return Input.GetKeyDown(key);
    	}

        /// <summary>
        /// Returns the same held-key state as GetKey.
        /// </summary>
        public static bool GetKeyFullCover(KeyCode key)
        {
            return Input.GetKey(key);
        }
    }
}
