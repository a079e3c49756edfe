/*
 * Serializable enum of fourteen mission outcomes, grouped into dogfight, strafing and bombing.
 */
using System;

[System.Serializable]
public enum EndingTypes{
	
	
	DogLostNoneWin,
	DogShotNoneWin,
	DogAllWingmenDead,
	DogFailure,
    DogKilledAlly,
    DogDitch,
    DogShotDown,
	
	StrafeVic,
    StrafeVicHD,
    StrafeFail,
	StrafeShotDown,
	
	BombVic,
	BombFail,
	BombShot
    
}
