/*
 * Serializable enum of five weather and time-of-day settings, including NoneSet.
 */
using System;

[System.Serializable]
public enum WeatherTimeState{
	
	MidDay,
	DuskDawn,
	Snowy,
	Rainy,
	NoneSet
}
