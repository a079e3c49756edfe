/*
 * Serializable enum of three attack directions: forward, left and right.
 */
using System;

[System.Serializable]
public enum AttackPlaneDirections{

	FORWARD,
	LEFT,
	RIGHT
}
