/*
 * Serializable enum of two font anchor positions: center or top-left.
 */
using System;

[System.Serializable]
public enum FontPosition{
	Center,
	TopLeft
}
