/*
 * Internal serializable enum of ten slider highlight states, per part and press.
 */
using System;

[System.Serializable]
enum SliderHighLightState{
	
	NONE,
	LEFT_DOWN,
	LEFT_UP,
	LEFT_HOVER,
	RIGHT_DOWN,
	RIGHT_UP,
	RIGHT_HOVER,
	SLIDER_DOWN,
	SLIDER_UP,
	SLIDER_HOVER
	
}
