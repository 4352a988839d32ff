/*
 * Declares lobby touch points, a tutorial step contract with entry, advance, clear and trigger
 * check, and lobby states at scene start.
 */
using UnityEngine;

public enum LobbyTouchPoint
{
    None,
    Basic,
    Character,
    Profile,
    PopUp_Confirm
}

public interface Lobby_Tutorial_Interface
{
    void SetEntry();
    void NextEntry();
    void Clear();
    bool IsTrigger();
}

public enum LobbyStatusAtStartScene
{
    NONE,
    DEFAULT,
    AFTER_PRACTICE_MODE,
    DISCOVER_RECORD
}
