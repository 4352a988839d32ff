/*
 * Base class for the collection sub-views. Enable activates the object, marks it enabled and runs
 * RequestData. It calls _OnEnable only on success and deactivates the object on failure. The
 * default RequestData reports success at once.
 */
#region

using System;
using UnityEngine;

#endregion

public enum CollectionCategory {
    Inven,
    Housing,
    Story
}

public abstract class LobbyCollectionView : MonoBehaviour {
    public CollectionCategory category;

    public bool isEnabled;

    protected virtual void _OnEnable() {}
    protected virtual void _OnDisable() {}

    protected virtual void RequestData(Action<bool> responsedCallback) {
        responsedCallback(true);
    }

    public void Enable() {
        if (isEnabled) {
            return;
        }

        gameObject.SetActive(true);
        // Set before the request, so a second Enable while waiting returns early.
        isEnabled = true;
        RequestData(isSucess => {
            if (isSucess) {
                _OnEnable();
            } else {
                gameObject.SetActive (false);
            }
        });
    }

    public bool IsEnabled() {
        return this.isEnabled;
    }

    /// <summary>
    /// Only hooks and clears the flag; the caller deactivates the game object.
    /// </summary>
    public void Disable() {
        _OnDisable();
        isEnabled = false;
    }
}
