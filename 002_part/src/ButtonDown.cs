/*
 * Serializable enum of five menu buttons that can be pressed.
 */
using System;

[System.Serializable]
public enum ButtonDown{
	
	Options,
	Resume,
	Quit,
	Back,
	OkQuit
}
