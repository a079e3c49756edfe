/*
 * Serializable enum of thirteen gameplay output states, from intro to about-to-turn.
 */
using System;

[Serializable]
public enum OutputStates{

	GameIntro,
	GamePlaying,
	GunJammed,
	Victory,
	Failure,
	Ditch,
	ShotDown,
	Dead,
	TutorialVictory,
	TutorialLoss,
	BaetGane,
	TutorialPause,
	AboutToTurn
}
