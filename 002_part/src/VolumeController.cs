/*
 * Sound controller exposing a relative volume value and a player-trigger flag, set in the
 * inspector.
 */
using System;
using UnityEngine;


[Serializable]
 public class VolumeController : SoundController
{
	
	public float RelativeVolume = 100;
	
	public bool PlayerTrigger;
	
	
	public virtual void Update ()
	{
		bool destroy = true;
		if (PlayerTrigger == destroy)
		{
		}
			
	}
	
}
