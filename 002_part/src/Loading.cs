using System;
using UnityEngine;

[System.Serializable]
public class Loading : MonoBehaviour
{
	[System.NonSerialized]
    static public string LoadingTarget = string.Empty;
	public AsyncOperation async;
	
	virtual public void Start ()
	{
		
	}
	
	virtual public void Update ()
	{
		// Starts an async load of LoadingTarget each frame while this object exists.
		AsyncOperation async = Application.LoadLevelAsync(LoadingTarget);
    	async.allowSceneActivation = true; 
	}
}
