/*
 * Debug scene picker: OnGUI draws one 100 by 20 button per entry, stacked downward, and clicking
 * one loads that entry's LevelID.
 */
using UnityEngine;
[System.Serializable]
public class SceneSellectItem
	{
		public string SceneName;
		public string LevelID;
	}

[System.Serializable]
public class SellectCS : MonoBehaviour
{
	public static bool CutsceneDebug = false;
	public SceneSellectItem[] SceneSellect;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		
	}
	
	public void OnGUI()
	{
		for(int i = 0; i < SceneSellect.Length; i++)
		{
			if( GUI.Button(new Rect(0,0 + i*20,100,20), SceneSellect[i].SceneName) )
				Application.LoadLevel(SceneSellect[i].LevelID);
		}
	}
}
