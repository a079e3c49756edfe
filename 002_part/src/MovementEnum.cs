/*
 * Serializable enum of five movement directions with explicit values 0 to 4.
 */
using System;

[System.Serializable]
public enum MovementEnum {
	NONE = 0,
	FORWARD = 1,
	BACK = 2,
	LEFT = 3,
	RIGHT = 4,
}
