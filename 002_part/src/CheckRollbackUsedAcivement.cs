/*
 * On scene start, unlocks the configured achievement through the first AchievementManager found,
 * if the current save records that rollback was never used.
 */
using UnityEngine; 

[System.Serializable()]
public class CheckRollbackUsedAcivement : MonoBehaviour 
{
	public string achivementName = string.Empty;
	public int giveOnMinDifficulty = 2;
	
	public virtual void Start () 
	{
		if(!SaveLoadData.currentSaveData.rollbackUsed )
		{
			// If the scene has no AchievementManager, nothing is unlocked.
			AchievementManager achivementManager = FindObjectOfType (typeof (AchievementManager)) as AchievementManager;
			
			if(achivementManager != null)
			{
				achivementManager.UnlockAchivement(achivementName);
			}
		}
	}
}
