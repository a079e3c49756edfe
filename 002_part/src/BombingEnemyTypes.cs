/*
 * Serializable enum of twelve bombing enemy categories, with NA first.
 */
using System;

[System.Serializable]
public enum BombingEnemyTypes{
	NA,
	BOMBING_TARGET,
	TRUCK,
	MEDIC_TRUCK,
	MEDIC_BUILDING,
	STATIC_PLANE,
	DYNAMIC_PLANE,
	AA_TURRET,
	BUILDING,
	TRAIN,
	BATTLE_SHIP,
	AIR_ATTACKERS
}
