/*
 * Serializable enum of ten overall game flow states, from intro to tutorial pause.
 */
using System;

[System.Serializable]
public enum GameState{
	
	INTRO,
	GAME,
	PAUSED,
	OUTRO,
	DONE,
	WAIT,
	DEAD,
	LOADING,
	FLICK_SCREEN,
	TUTORIAL_PAUSE
}
