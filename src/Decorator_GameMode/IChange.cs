// ---------------------------------------------------------------------
// User interface decorations whether they need to be reset when the
// game is switched.
// ---------------------------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

namespace Decorator_GameMode
{
    /// <summary>
    /// Every method receives the mode entry it changes, so one implementer can serve all entries.
    /// </summary>
    public interface IChange
    {
        void ChangeText(Lobby_Content_GameMode mode, string name, string desc, string subDesc);
        void ChangeColor(Lobby_Content_GameMode mode, Color32 _nameColor, Color32 _descColor);
        void ChangeLock_Wire(Lobby_Content_GameMode mode, bool isLock);
        /// <summary>
        /// The sprite is named by string within a named atlas.
        /// </summary>
        void ChangeSprtie(Lobby_Content_GameMode mode, string spriteName, string atlasName);
    }
}
