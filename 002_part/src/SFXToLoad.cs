/*
 * Lists clip names to preload. On Start it fills SFXSpawn's cache; on disable it clears the cache
 * and resets pause and master volume.
 */
using System;
using UnityEngine;

[Serializable]
public class SFXToLoad : MonoBehaviour
{
	
	
	public string[] audioClipsToload = new string[0];
		
	public virtual void Start ()
	{
		SFXSpawn.SetUpAudio();
		SFXSpawn.masterSFXVolume = 1;
			
	}
	public virtual void OnDisable ()
	{
		SFXSpawn.DeInitAudio();
		SFXSpawn.Paused = false;
		SFXSpawn.masterSFXVolume = 1;
	}
	
	public virtual void Main ()
	{
		
	}
	
	
	
	
}
