/*
 * Serializable enum of four input kinds, with unset last.
 */
using System;

[Serializable]
public enum inputType {
	key,
	button,
	joystick,
	unset
}
