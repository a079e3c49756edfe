/*
 * Serializable enum of four plane colours: yellow, black, green, purple.
 */
using System;

[System.Serializable]
public enum PlaneColours{
	
	YELLOW,
	BLACK,
	GREEN,
	PURPLE
}
