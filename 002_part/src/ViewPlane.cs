/*
 * Serializable enum of three view axes: X, Y and Z.
 */
using System;

[System.Serializable]
public enum ViewPlane{
	
	X,
	Y,
	Z
	
}
