/*
 * Internal serializable enum of three fade states: wait, in, out.
 */
using System;

[System.Serializable]
enum FadeState{
	
	WAIT,
	IN,
	OUT
}
