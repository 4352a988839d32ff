/*
 * Names collider sizing presets, None through Record, valued 0 to 9.
 */
using UnityEngine;

public enum ColliderScale
{
	None,
	All,
	Profile,
	MailBox,
	SmallButon,
	MiddleButton,
	LargeButton,
	PopUp,
	Frame,
	Record,
}
