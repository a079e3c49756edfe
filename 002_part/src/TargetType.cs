/*
 * Serializable enum of three target priorities: primary, secondary, none.
 */
using System;

[Serializable]
public enum TargetType {
	
	PRIMARY,
	SECONDARY,
	NONE
}
