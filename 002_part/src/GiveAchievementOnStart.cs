/*
 * On scene start, unlocks the configured achievement once through the first AchievementManager
 * found; if the scene has none, nothing happens.
 */
using UnityEngine; 

[System.Serializable()]
public class GiveAchievementOnStart : MonoBehaviour
{
	public string achivementName = string.Empty;
	
	public virtual void Start () 
	{
		AchievementManager achivementManager = FindObjectOfType (typeof (AchievementManager)) as AchievementManager;
		
		if(achivementManager != null)
		{
			achivementManager.UnlockAchivement(achivementName);
		}
	}
}
