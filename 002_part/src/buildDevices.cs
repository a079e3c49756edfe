/*
 * Serializable enum of three target device kinds: PC, mobile, tablet.
 */
using System;

[Serializable]
public enum buildDevices{

	PC,
	Mobile,
	Tablet
}
