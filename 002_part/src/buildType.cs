/*
 * Serializable enum of six build variants, including beta and debug.
 */
using System;

[Serializable]
public enum buildType{
	
	steamBuild,
	backerT1,
	backerT2,
	backerT3,
	BackerDebug,
	betaBuild
}
