/*
 * Serializable enum of four weather kinds: clear, fog, rain, snow.
 */
using System;

[System.Serializable]
public enum CurrentWeather{
	
	CLEAR,
	FOG,
	RAIN,
	SNOW
}
