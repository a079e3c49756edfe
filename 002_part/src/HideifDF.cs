/*
 * Destroys its whole GameObject at start when the loaded scene is DogfightPrefabTest.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HideifDF : MonoBehaviour
{	
	virtual public void Start ()
	{
		if(Application.loadedLevelName=="DogfightPrefabTest")
		Destroy(this.gameObject);
	
	}
	
	virtual public void Update ()
	{
		
	}
}
