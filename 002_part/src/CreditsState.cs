/*
 * Internal serializable enum of five credits sequence stages, ending with DONE.
 */
using System;

[System.Serializable]
enum CreditsState{
	
	MEMORY_IN,
	MEMORY_WAIT,
	MEMORY_OUT,
	CREDITS_IN,
	DONE
}
