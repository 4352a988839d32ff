/*
 * Base for one step in a chain of game-initialization steps. Init wires the helper and progress
 * UI, SetNext links the following step, and Start runs the step. The step calls Done when
 * finished, and callers poll IsDone. Delayed work runs as a coroutine on the helper, so Init must
 * be called before DelayCall.
 */
using System.Collections;
using UnityEngine;

public abstract class GameInitializeEntryBase
{   
    protected GameInitializeHelper helper;
    protected InitializeProgressUIDelegate progress;
    public bool isDone;
    public string title;

    public GameInitializeEntryBase nextEntry;

    public void SetNext(GameInitializeEntryBase next)
    {
        nextEntry = next;
    }

    /// <summary>
    /// The done flag is cleared before the subclass hook _Reset runs.
    /// </summary>
    public void Reset()
    {
        isDone = false;
        _Reset();
    }

    public abstract void Start();

    public bool IsDone()
    {
        return isDone;
    }

    public void Done()
    {
        isDone = true;
    }

    public void Init(GameInitializeHelper helper, InitializeProgressUIDelegate progress)
    {
        this.helper = helper;
        this.progress = progress;
    }
    
    /// <summary>
    /// The delay is in seconds and defaults to 1.
    /// </summary>
    protected void DelayCall(System.Action delayAction, float delay = 1f)
    {
        helper._Coroutine(DelayActionCoroutine(delayAction, delay));
    }
    
    IEnumerator DelayActionCoroutine(System.Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }

    public virtual void _Reset()
    {
        
    }

}
