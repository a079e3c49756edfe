/*
 * Spawns a looped sound at this object's position on Start through SFXSpawn.PlaySoundLooped, then
 * parents the spawned player here so it follows this object.
 */
using System;
using UnityEngine;


[Serializable]
public class PlayLoppedSound : MonoBehaviour
{
	
	public string[] soundsToPlay = new string[0];
	public float volumeToPlay;
	public float range = 100;
		
	public virtual void Start ()
	{
		
		
		GameObject audioSource =  (SFXSpawn.PlaySoundLooped(transform.position,soundsToPlay,volumeToPlay,range) as GameObject);
		if (audioSource != null)
		{
			audioSource.transform.position = transform.position;
			audioSource.transform.parent = transform;
		}
	
		
	}
	
	public virtual void Update ()
	{
		
		
	}
	
	public virtual void Main ()
	{
		
	}
	
	
	
	
}
