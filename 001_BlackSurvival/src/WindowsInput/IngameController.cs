using System.Collections.Generic;
using UnityEngine;
using WindowsInput;

/// <summary>
/// Switches which key controller receives input; the entry map starts empty and nothing shown fills
/// it, so callers must populate it before switching.
/// </summary>
internal class Ingame_StateMachine : SingletonMonoBehaviour<Ingame_StateMachine>
{
    private Dictionary<IngameState, IKeyController> entry = new Dictionary<IngameState, IKeyController>();

    private IngameState currentState;

    private IKeyController currentController;

    public void Init()
    {
    }

    public void SetCurrentState(IngameState state)
    {
        // Indexing throws KeyNotFoundException for a state with no entry; a state mapped to null
        // is silently ignored and the current controller stays active.
        if (entry[state] != null)
        {
            if (currentController != null)
            {
                // The old controller exits before the new one enters, so their enter and exit
                // hooks never overlap.
                currentController.ExitState();
            }
            currentState = state;
            currentController = entry[state];

            currentController.EnterState();
        }
    }

    void OnDestroy()
    {
        // Every registered controller is released on destroy, whether or not it is current; a null
        // value here would throw.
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

        public static bool GetKeyFullCover(KeyCode key)
        {
            return Input.GetKey(key);
        }
    }
}
