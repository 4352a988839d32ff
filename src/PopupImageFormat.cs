/*
 * Lists popup image sources, SPRITE at 0 through MONSTER at 4; with no None member,
 * default(PopupImageFormat) is SPRITE.
 */
using UnityEngine;

public enum PopupImageFormat
{
    SPRITE,
    CHARACTER,
    SKIN,
    MAIL,
    MONSTER
}
