/*
 * Reference-counted singleton MonoBehaviour that runs init coroutines through StartCoroutine and
 * destroys its GameObject when the count returns to zero.
 */
using System.Collections;
using UnityEngine;

public class GameInitializeHelper_Mono : SingletonMonoBehaviour<GameInitializeHelper_Mono>, GameInitializeHelper
{
    private int refCount;
    public void Retain()
    {
        refCount += 1;
    }

    public void Release()
    {
        refCount -= 1;
        
        // Only an exact return to zero destroys the object, so each Retain needs one matching
        // Release.
        if(refCount == 0)
        {
            Destroy(gameObject);
        }
    }
    
    public Coroutine _Coroutine(IEnumerator enumerator)
    {
        return StartCoroutine(enumerator);
    }
}
