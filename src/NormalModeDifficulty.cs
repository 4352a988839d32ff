/*
 * Declares difficulty levels None through Master, valued 0 to 4.
 */
using UnityEngine;

public enum NormalModeDifficulty
{
    None,
    Joiner,
    Beginner,
    intermediate,
    Master
}
