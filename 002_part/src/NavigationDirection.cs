/*
 * Serializable enum of four navigation directions in clockwise order from UP.
 */
using System;

[Serializable]
public enum NavigationDirection {
	UP,
	RIGHT,
	DOWN,
	LEFT
}
