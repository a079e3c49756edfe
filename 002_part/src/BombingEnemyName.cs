/*
 * Serializable enum of fifteen bombing target names, with NA first.
 */
using System;

[System.Serializable]
public enum BombingEnemyName{
	NA,
	BUILDING,
	COMMAND_POST,
	HANGER,
	TRAIN,
	BRIDGE,
	U_BOAT,
	DUMP,
	FACTORY,
	CAMP,
	DISTRICT,
	TUCKS,
	PLANES,
	BATTLESHIP,
	DEPOT
}
