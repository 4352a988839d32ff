/*
 * Declares skill effect states None through DeActivated, valued 0 to 3.
 */
using UnityEngine;

public enum SkillEffectType
{
	None,
	Activated,
	Activated_UseUI,
	DeActivated
}
