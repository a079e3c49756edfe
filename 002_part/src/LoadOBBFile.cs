using UnityEngine;

/* 
 	Check where are launch object has been set, if so set it active
 */
[System.Serializable]
public class LoadOBBFile : MonoBehaviour 
{
	public GameObject gameLaunchObject;
	
	// Use this for initialization
	public virtual void Start () 
	{
		// The second check already covers the editor case, so the launch object is activated
		// whenever it is set.
		if(Application.platform == RuntimePlatform.WindowsEditor && gameLaunchObject != null)
			gameLaunchObject.SetActive(true);
		
		if(gameLaunchObject != null)
			gameLaunchObject.SetActive(true);
	}
}
