/*
 * Serializable enum of three slider parts: left, right, slider.
 */
using System;

[System.Serializable]
public enum SliderItem{
	
	LEFT,
	RIGHT,
	SLIDER
}
