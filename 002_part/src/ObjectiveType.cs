/*
 * Serializable enum of seven mission objective kinds, ending with LastMission.
 */
using System;

[System.Serializable]
public enum ObjectiveType{
	
	DestroyAllEnemies,
	DestroyEnemyBalloon,
	StopEnemyGettingPast,
	StopEnemyBomberGettingPast,
	DefendBomber,
	DefendBalloon,
	LastMission
}
