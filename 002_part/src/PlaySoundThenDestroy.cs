/*
 * Plays the object's audio once, follows the global pause flag, and destroys the object when
 * playback ends.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlaySoundThenDestroy : MonoBehaviour {
	
	public bool dissableOver = true; 
	public float localVolume =1;
	
	public bool PlayThroughPause = false;

	
	
  	private float volume;
	private bool lastPaused=false;
	
  public void  Start (){
		
		float soundSettingMaster = saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster;
		
		volume = soundSettingMaster;
		
		audio.Play();
		
		audio.volume = volume  * SFXSpawn.masterSFXVolume * saveLoadSettings.currentSettingsData.volumeSFX*localVolume;
       
		// Play-through-pause sounds start at just the SFX times master product, until Update
		// overwrites the volume on the first unpaused frame.
		if(PlayThroughPause==true)   audio.volume = volume; 
	
	}
	
  public virtual void  Update (){
		
		if(lastPaused!=SFXSpawn.Paused){
			
			if(SFXSpawn.Paused){
				
				if(!PlayThroughPause)audio.Pause();
				
			}else{
				
			    audio.Play();
			}
			
		}
			
		lastPaused = SFXSpawn.Paused;
		
		// Returning while paused keeps a paused source from being mistaken for a finished one and
		// destroyed.
		if(SFXSpawn.Paused)return;
		
		if(!audio.isPlaying)Destroy(this.gameObject); 
		
		audio.volume = volume  * SFXSpawn.masterSFXVolume * saveLoadSettings.currentSettingsData.volumeSFX *localVolume; 
   
	}
}
