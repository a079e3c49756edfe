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
		// Starts an async load of LoadingTarget once while this object exists.
		if (async == null)
		{
			async = Application.LoadLevelAsync(LoadingTarget);
			async.allowSceneActivation = true; 
		}
	}
}
