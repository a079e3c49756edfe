/*
 * Publishes, through a static string, the location name for the current mission, taken from
 * locationName at the index MissionUpto.
 */
using UnityEngine;

 [System.Serializable]
  public class PlaqueLocationsFinder : MonoBehaviour
{

	public string[] locationName;
	public static string currentLocationName  = "";
	

	public virtual void Start (){
		currentLocationName = locationName[SaveLoadData.currentSaveData.MissionUpto];
	}
	public virtual void Update (){
	}
	
	
	public virtual void  Main (){}
	
}
