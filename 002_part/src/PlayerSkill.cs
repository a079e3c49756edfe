/*
 * Serializable enum of four pilot skills, starting with FLYING at 0.
 */
using System;

[System.Serializable]
public enum PlayerSkill{
	FLYING = 0,
	STAMINA,
	MECH,
	SHOOTING
}
