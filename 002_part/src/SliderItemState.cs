/*
 * Serializable enum of three slider part states: down, up, hover.
 */
using System;

[System.Serializable]
public enum SliderItemState{
	
	DOWN,
	UP,
	HOVER
}
