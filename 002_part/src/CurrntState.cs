/*
 * Serializable enum of five movement stages, from waiting to done.
 */
using System;

[Serializable]
public enum CurrntState{
	
	WAITING,
	FORWARD,
	PLACING,
	BACK,
	DONE
}
