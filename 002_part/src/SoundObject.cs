/*
 * Serializable enum of two sound source kinds: soldier and truck.
 */
using System;

[Serializable]
public enum SoundObject{
	
	SOLDIER,
	TRUCK
}
