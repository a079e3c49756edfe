/*
 * Plays random clips from a pool back to back on two AudioSource components, swapping which one is
 * audible. Each Update recomputes volume from settings, mirrors the global pause flag onto both
 * sources, and near the end of the current clip starts a new random clip on the idle source,
 * either cutting over or cross-fading. currentAudioIndex marks the audible source.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LoopThroughArray : MonoBehaviour{

	public AudioClip[] CurrentClips;
	public float SoundDistancea=0;
	public float Volume=0;
	public float pitch=1;
	public int CurrentActiveTrack=1;
	public int CurrentTargetTrack=1;
	/// <summary>
	/// Filled from GetComponents in Start; playback logic needs at least two entries.
	/// </summary>
	private AudioSource[] audioSources = new AudioSource[0];	
	/// <summary>
	/// Index, 0 or 1, of the source currently heard at full volume.
	/// </summary>
	private int  currentAudioIndex = 0;
	public float CrossFadeTime = 0.1f;
	private float currentFadeVar = 0;
	private float calculatedVolume=1.0f;
	private bool switchingSource = false;
	/// <summary>
	/// Previous frame's pause flag, so sources are resumed only on the paused-to-unpaused
	/// transition.
	/// </summary>
	private bool lastPaused=false;

  public void  Start (){
		
		Volume=Mathf.Clamp(Volume,0.0f,1.0f);
		
		// Effective volume multiplies the local, SFX, master and global SFX factors, e.g. 0.5 ×
		// 0.8 × 1 × 1 = 0.4.
		calculatedVolume = Volume   * saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster *  SFXSpawn.masterSFXVolume;
		calculatedVolume = Mathf.Clamp(calculatedVolume,0.0f,1.0f);
		
		audioSources = GetComponents<AudioSource>();
		
		// Setup runs only with at least two sources and one clip; otherwise nothing starts here.
		if(audioSources.Length>1&&CurrentClips.Length>0){
			
			foreach(AudioSource a in audioSources){
				
				a.maxDistance = SoundDistancea;
			
				a.rolloffMode = AudioRolloffMode.Linear;
			}
			
			audioSources[0].clip = CurrentClips[UnityEngine.Random.Range(0,CurrentClips.Length)];
			audioSources[0].volume =calculatedVolume;
			audioSources[0].Play();
			
		}
	}
	
  /// <summary>
  /// Restarts source 0 when no source is playing; does nothing while paused.
  /// </summary>
  public void  CheckAudioPlaying (){
		
		if(SFXSpawn.Paused)return;
		
		bool check = false;
		
		for(int i = 0; i<audioSources.Length;i++){
			
			if(audioSources[i]!=null)if(audioSources[i].isPlaying)check=true;
		}
		
		if(audioSources.Length==0)check=true;
		if(check==false&&audioSources.Length>0){
			
			if(audioSources[0]!=null){
					
					audioSources[0].Play();
			}
		}
		
	}
	
  /// <summary>
  /// Replaces the clip pool with clips loaded from the sounds resource folder, one per name in
  /// order; a null array leaves the pool unchanged.
  /// </summary>
  public void  LoadAudioClips ( String[] ClipNames   ){
		
		if(ClipNames!=null){
			
			CurrentClips = new AudioClip[ClipNames.Length];
			
			for(int i=0; i<ClipNames.Length;i++){
				
				CurrentClips[i] = (AudioClip)Resources.Load("sounds/"+ClipNames[i],typeof(AudioClip));
			}
			
		}
	}
	
  private void  Update (){
		
		Volume=Mathf.Clamp(Volume,0.0f,1.0f);
		
		calculatedVolume = Volume * saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster  *  SFXSpawn.masterSFXVolume; 
		calculatedVolume = Mathf.Clamp(calculatedVolume,0.0f,1.0f);
			
		if(audioSources.Length<2)return;

		if(SFXSpawn.Paused){
			
			if(audioSources[0]!=null)if(audioSources[0].isPlaying)audioSources[0].Pause();
			if(audioSources[1]!=null)if(audioSources[1].isPlaying)audioSources[1].Pause();
			
			lastPaused = SFXSpawn.Paused;
			
		}else{
			
			if(lastPaused!=SFXSpawn.Paused){
				
				
					// Resumes a source only if it was paused mid-clip: stopped, audible, holding a
					// clip and not at its end.
					if(audioSources[0]!=null)if(!audioSources[0].isPlaying)if(!(audioSources[0].volume<=0))if(audioSources[0].clip!=null)if(!(audioSources[0].time>=audioSources[0].clip.length))audioSources[0].Play();
					if(audioSources[1]!=null)if(!audioSources[1].isPlaying)if(!(audioSources[1].volume<=0))if(audioSources[1].clip!=null)if(!(audioSources[1].time>=audioSources[1].clip.length))audioSources[1].Play();
				
			}
			
			lastPaused = SFXSpawn.Paused;

		audioSources[0].pitch=pitch;
		audioSources[1].pitch=pitch;
		
		// Zero or negative fade time switches clips abruptly, both sources at full volume.
		if(CrossFadeTime<=0){
			
			audioSources[0].volume=calculatedVolume;
			audioSources[1].volume=calculatedVolume;
			
			// Within 0.01 seconds of the end, the other source starts a new random clip and
			// becomes current.
			if(audioSources[currentAudioIndex].time>=(audioSources[currentAudioIndex].clip.length-0.01f)){
				
				if(currentAudioIndex==0){
					
					audioSources[1].clip = CurrentClips[UnityEngine.Random.Range(0,CurrentClips.Length)];
					audioSources[1].Play();
					currentAudioIndex=1;
					
				}else{
					
					audioSources[0].clip = CurrentClips[UnityEngine.Random.Range(0,CurrentClips.Length)];
					audioSources[0].Play();
					currentAudioIndex=0;
				}
				
			}
			
			if(!audioSources[0].isPlaying&&!audioSources[1].isPlaying){
				
				audioSources[0].clip = CurrentClips[UnityEngine.Random.Range(0,CurrentClips.Length)];
				audioSources[0].Play();
				currentAudioIndex=0;
				
			}
			
		}else{
		
		
		if(switchingSource){
			
			// Progress grows by deltaTime / CrossFadeTime; with CrossFadeTime 0.5 and 20 ms frames
			// it rises 0.04 per frame, finishing in 25 frames.
			currentFadeVar += Time.deltaTime * (1.0f/CrossFadeTime);
			
			if(currentFadeVar<1.0f){
				
				if(currentAudioIndex==0){
					
					audioSources[0].volume = calculatedVolume*(1.0f-currentFadeVar);
					audioSources[1].volume = calculatedVolume*currentFadeVar;
					
				}else{
					
					audioSources[1].volume = calculatedVolume*(1.0f-currentFadeVar);
					audioSources[0].volume = calculatedVolume*currentFadeVar;
				}

			}else{
				
				if(currentAudioIndex==0){
					
						audioSources[1].volume=calculatedVolume;
						audioSources[0].volume=0;
						currentAudioIndex=1;
				}else{
						audioSources[0].volume=calculatedVolume;
						audioSources[1].volume=0;
						currentAudioIndex=0;
				}
				switchingSource=false;
			}
			
		}else{
			
			
			// The fade starts CrossFadeTime before the end: a 10 second clip with 0.1 fade
			// triggers at 9.9 seconds, starting the idle source silent.
			if(audioSources[currentAudioIndex].time+CrossFadeTime>=audioSources[currentAudioIndex].clip.length){
				
				if(currentAudioIndex==0){
					
					audioSources[1].clip = CurrentClips[UnityEngine.Random.Range(0,CurrentClips.Length)];
					audioSources[1].volume=0;
					audioSources[1].Play();
					
				}else{
					
					audioSources[0].clip = CurrentClips[UnityEngine.Random.Range(0,CurrentClips.Length)];
					audioSources[0].volume=0;
					audioSources[0].Play();
				}
				
				switchingSource=true;
				currentFadeVar=0;
				
			}else{
				
				
				if(currentAudioIndex==0){
					
					audioSources[0].volume=calculatedVolume;
					audioSources[1].volume=0;
					
				}else{
					
					audioSources[1].volume=calculatedVolume;
					audioSources[0].volume=0;
				}
			}
			
		}

		}
       }
	}

}
