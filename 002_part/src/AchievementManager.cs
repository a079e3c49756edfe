/*
 * Forwards achievement unlock, clear and state queries to a Steamworks component. It returns false
 * for each call when that component is missing. GiveAchivements and ClearAchivements walk the
 * inspector-set name list in array order and call the single-name method for each entry. An empty
 * list does nothing.
 */
using UnityEngine; 

[System.Serializable()]
public class AchievementManager : MonoBehaviour
{
	public Steamworks steamworks;

	public string[] achivementNames = new string[0];

	public virtual void Start () 
	{
		// Overwrites any value assigned in the inspector, and leaves it null if this GameObject
		// has no Steamworks component.
		steamworks = gameObject.GetComponent<Steamworks>() as Steamworks;
	}

	//Give all achivements
	public virtual void GiveAchivements()
	{
		for(int i =0; i < achivementNames.Length; i ++)
		{
			UnlockAchivement(achivementNames[i]);
		}
	}
	//Clear achivements
	public virtual void ClearAchivements()
	{
		for(int i =0; i < achivementNames.Length; i ++)
		{
			ClearAchivement(achivementNames[i]);
		}
	}

	//Unlock achivement
	public virtual bool UnlockAchivement(string achivementName)
	{
		if(steamworks != null)
		{
			return steamworks.UnlockAchivement (achivementName);
		}
		
		return false;
	}

	//Clear achivement
	public virtual bool ClearAchivement(string achivementName)
	{
		if(steamworks != null)
		{
			return steamworks.ClearAchivement (achivementName);
		}
		
		return false;
	}

	//Get achivement state
	public virtual bool GetAchivementState(string achivementName)
	{
		if(steamworks != null)
		{
			return steamworks.GetAchivementState(achivementName);
		}

		return false;
	}
}
