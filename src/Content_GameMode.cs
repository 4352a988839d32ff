/*
 * Sets the contract for game-mode lobby content, which is initialized with its owning content and
 * a decorator.
 */
using UnityEngine;

public interface Content_GameMode
{
    void Init(Lobby_Content_GameMode baseClass, Decorator_GameMode.MultiDeco _mutiDeco);
}
