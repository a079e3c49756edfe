/*
 * Serializable enum of ten tutorial steps, ending with Done and InActive.
 */
using System;

[System.Serializable]
public enum TutorialStates{
	
	AddPilotClick,
	AddPilotName,
	AddPilotStats,
	
	TrainingClick,
	TrainingClickFailed,
	StartTraining,
	
	JoinSquadronP1,
	JoinSquadronP2,
	
	Done,
	InActive
}
