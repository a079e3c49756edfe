using UnityEngine;

[System.Serializable]
public class BombingTrainCreate : MonoBehaviour 
{
	public GameObject[] trainParts = new GameObject[0];

	// Use this for initialization
	public virtual void  Start ()
	{
		// Parts are unparented first so destroying this object does not take them with it.
		foreach (GameObject go in trainParts)
		{
			if(go != null )
			{
				go.transform.parent = null;
			}
	 	}
		
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
	
	}
}
