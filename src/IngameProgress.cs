/*
 * Forwards each frame's elapsed seconds to every handler subscribed to UpdateObservers, on an
 * object kept across scene loads until Destroy removes its GameObject.
 */
using System;
using UnityEngine;

public class IngameProgress : SingletonMonoBehaviour<IngameProgress> {

    protected override void OnAwakeSingleton() {
        DontDestroyOnLoad(this);
    }

    public delegate void UpdateHandler(float tick);
    public event UpdateHandler UpdateObservers;


    private void Update() {
        // An event with no subscribers is null, and invoking it then would throw.
        if (this.UpdateObservers != null) {
            this.UpdateObservers(Time.deltaTime);
        }
    }

    public void Destroy() {
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
