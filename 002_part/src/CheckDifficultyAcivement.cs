/*
 * On scene start, unlocks the configured achievement through the first AchievementManager found,
 * if the save's lowest difficulty is at least giveOnMinDifficulty.
 */
using UnityEngine;

[System.Serializable()]
public class CheckDifficultyAcivement : MonoBehaviour 
{
	public string achivementName = string.Empty;
	public int giveOnMinDifficulty = 2;
	
	public virtual void Start () 
	{
		// With the default of 2, a lowestDifficulty of 2 or 3 unlocks it and 1 does not.
		if (SaveLoadData.currentSaveData.lowestDifficulty >= giveOnMinDifficulty)
		{
			AchievementManager achivementManager = FindObjectOfType (typeof (AchievementManager)) as AchievementManager;
			
			if(achivementManager != null)
			{
				achivementManager.UnlockAchivement(achivementName);
			}
		}
	}
}
