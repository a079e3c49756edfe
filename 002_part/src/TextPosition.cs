/*
 * Serializable enum of three text anchor positions, including center-left.
 */
using System;

[System.Serializable]
public enum TextPosition{
	Center,
	TopLeft,
	CentLeft
}
