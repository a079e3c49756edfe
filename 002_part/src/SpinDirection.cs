/*
 * Serializable enum of three spin axes: X, Y and Z.
 */
using System;

[Serializable]
public enum SpinDirection {
	X,
	Y,
	Z
}
