/*
 * Serializable enum of nineteen input actions: movement, combat, pause, view and menu navigation.
 */
using System;

[System.Serializable]
public enum InputRequest{
	//controls
	UP,
	DOWN,
	LEFT,
	RIGHT,
	
	LUP,
	LDOWN,
	LLEFT,
	LRIGHT,

	SHOOT,
	BOMB,
	PAUSE,
	TOGGLEPOV,
	
	MenuNavUp,
	MenuNavDown,
	MenuNavLeft,
	MenuNavRight,
	MenuNavOk,
	MenuNavCancel,
	mobileSkip
}
