/*
 * Declares two fame kinds: Season (0) and Beta (1).
 */
using UnityEngine;

public enum LeagueFameType
{
	Season,
	Beta,
}
