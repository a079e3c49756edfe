/*
 * Internal serializable enum of five ending text wait and fade stages.
 */
using System;

[System.Serializable]
enum EndingTextState{
	
	WAIT_OUT,
	WAIT_IN,
	TEXT_IN,
	TEXT_OUT,
	TEXT_SWAP
}
