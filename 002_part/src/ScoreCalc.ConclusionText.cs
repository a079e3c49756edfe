using UnityEngine;

public partial class ScoreCalc : MonoBehaviour
{
	/// <summary>
	/// Sets LevelConclusionText, the end-of-dogfight comment, from the match so far: a reprimand,
	/// being shot down or ditching comes first, then failure, then a victory with wingmen lost,
	/// without a kill of the player's own, or clean.
	/// </summary>
	public static void CalculateConclusionText()
	{
		if(Playerrepromands != 0)
			LevelConclusionText = Translator.GetMissionEnding(EndingTypes.DogKilledAlly);
		else if(ShotDown)
			LevelConclusionText = Translator.GetMissionEnding(EndingTypes.DogShotDown);
		else if(Ditched)
			LevelConclusionText = Translator.GetMissionEnding(EndingTypes.DogDitch);
		else if(!LvlEnd.DogfightWon)
			LevelConclusionText = Translator.GetMissionEnding(EndingTypes.DogFailure);
		else if(AllyStates.Contains("KIA"))
			LevelConclusionText = Translator.GetMissionEnding(EndingTypes.DogAllWingmenDead);
		else if(GetPlayerKills() == 0)
			LevelConclusionText = Translator.GetMissionEnding(EndingTypes.DogShotNoneWin);
		else
			LevelConclusionText = Translator.GetMissionEnding(EndingTypes.DogLostNoneWin);
	}
}
