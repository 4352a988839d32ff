using System.Collections;
using UnityEngine;

/// <summary>
/// Starts the coroutines of the start-up entries (GameInitializeEntryBase.DelayCall).
/// </summary>
public interface GameInitializeHelper
{
    Coroutine _Coroutine(IEnumerator enumerator);
}
