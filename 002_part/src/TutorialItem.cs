/*
 * Describes one tutorial stage and hides its listed objects, then restores them later.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TutorialItem {
	public string			stageName = string.Empty;
	public int				stageIndex;
	public string			requiredMenuPage = string.Empty;
	public bool				requiresPlayer = true;
	public string			text = string.Empty;
	public Transform		arrowLocation;
	public bool				arrowPointsLeft = false;
	public GameObject[]		objectsToHide = new GameObject[0];
	
	private List<GameObject>	objectsToRenable = new List<GameObject>();
	
	public virtual void HideObjects(){
		objectsToRenable.Clear();
		
		foreach(GameObject i in objectsToHide)
			if(i != null)
				if(i.activeInHierarchy){
					i.SetActive(false);
					objectsToRenable.Add(i);
				}
	}
	
	public virtual void ReEnableObjects(){
		// The list is not cleared here; the next HideObjects call clears it.
		foreach(GameObject i in objectsToRenable)
			if(i != null)
				i.SetActive(true);
	}
}
