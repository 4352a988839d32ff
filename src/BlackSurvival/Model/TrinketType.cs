/*
 * Enumerates trinket kinds: none, bullet-loadable or arrow-loadable.
 */
using UnityEngine;

namespace BlackSurvival.Model
{
    public enum TrinketType
    {
        /// <summary>
        /// NONE is 0, so unset fields default to it.
        /// </summary>
        NONE,
        BULLET_LOADABLE,
        ARROW_LOADABLE,
    }

}
