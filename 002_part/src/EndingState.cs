/*
 * Internal serializable enum of six ending sequence fade and update stages.
 */
using System;

[System.Serializable]
enum EndingState{
	
	WAIT,
	FADE_IN_START,
	FADE_OUT_POPPY,
	FADE_IN_POPPY,
	POPPY_UPDATE,
	FADE_OUT_END
}
