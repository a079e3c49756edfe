/*
 * Internal serializable enum of seven menu display and transition states.
 */
using System;

[System.Serializable]
enum CurrentMenuState{
	
	SHOWING,
	FADING_IN,
	FADING_OUT,
	SWITCHING,
	CALL_BACK_FADE_OUT,
	CALL_BACK_SWITCH,
	CALL_BACK_FADE_IN
}
