/*
 * Has no data or setup of its own; disabling it or pressing back clears BackKeyControl's return
 * action.
 */
using UnityEngine;

public class LobbyCollectionViewHousing : LobbyCollectionView {

    void Awake() {
        
    }

    void OnDisable() {
        if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
            MonoBehaviourInstance<BackKeyControl>.inst.ClearReurnAction();
        }
    }
    public void OnClickBack() {
        if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
            MonoBehaviourInstance<BackKeyControl>.inst.ClearReurnAction();
        }
    }
}
