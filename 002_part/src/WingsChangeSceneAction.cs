/*
 * Loads the scene named by sceneName through LoadingScript when the action fires.
 */
using UnityEngine;

[System.Serializable]
public class WingsChangeSceneAction : BaseAction 
{
	public string sceneName;
	
	public WingsChangeSceneAction() 
	{
		sceneName = string.Empty;
	}
	
	public override void OnAction() 
	{
		LoadingScript.LoadLevel (sceneName);
	}
}
