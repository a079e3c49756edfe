/*
 * Every frame, mutes the attached AudioSource while GlobalSpeed is zero and sets its volume to the
 * SFX volume times the master volume.
 */
using System;
using UnityEngine;

[Serializable]
public class SetVolume : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	
	
	public virtual void Update()
	{
		if(DogfightController.GlobalSpeed != 0)
			audio.mute = false;
		else
			audio.mute = true;
		
		audio.volume =
			saveLoadSettings.currentSettingsData.volumeSFX 
			* saveLoadSettings.currentSettingsData.volumeMaster * 1;
	}
}
