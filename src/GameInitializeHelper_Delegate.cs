/*
 * Turns any coroutine starter passed in as a delegate into a GameInitializeHelper, so init steps
 * can run coroutines without owning a MonoBehaviour.
 */
using System.Collections;
using UnityEngine;


public class GameInitializeHelper_Delegate : GameInitializeHelper
{
    public delegate Coroutine CoroutineDelegate(IEnumerator enumerator);
    public CoroutineDelegate coroutineDelegate;

    public GameInitializeHelper_Delegate(CoroutineDelegate coroutineDelegate)
    {
        this.coroutineDelegate = coroutineDelegate;
    }

    public Coroutine _Coroutine(IEnumerator enumerator)
    {
        // With no delegate assigned, debug builds throw, while other builds return null and the
        // enumerator never runs.
        if (coroutineDelegate != null)
        {
            return coroutineDelegate.Invoke(enumerator);
        }
        else if (UnityEngine.Debug.isDebugBuild)
        {
            throw new System.Exception("[GameInitializedHelper_Delegate] Coroutine delegate is not assigned");
        }

        return null;
    }    
}
