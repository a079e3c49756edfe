/*
 * Serializable enum of five achievement-style menu choices tied to mission feats.
 */
using System;

[System.Serializable]
public enum MenuChoice{
	
	Shot9Planes1Match,
	AllEnemyPlanesShotBombing,
	AllTargetsStrafing,
	BombTruck,
	DogfightCompletedLessthan15s
}
