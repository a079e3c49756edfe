/*
 * Serializable enum of three pause menu pages: main, options, quit.
 */
using System;

[System.Serializable]
public enum PauseMenuState{
	
	Main,
	Options,
	Quit
}
