/*
 * Static cache and spawner for sound effects. SetUpAudio fills the cache from the SFXToLoad
 * component in the scene, loading each clip from Resources under sounds/. PlaySound picks a clip
 * name, uses the cache or falls back to a Resources load, and creates a new GameObject with an
 * AudioSource and PlaySoundThenDestroy. PlaySoundLooped builds a similar object driven by
 * LoopThroughArray. DeInitAudio logs the names that were played without preloading and empties the
 * cache.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[Serializable]
public class SFXSpawn : MonoBehaviour
{
	
	
	
	 [NonSerialized]
	public static float masterSFXVolume = 1;
	[NonSerialized]
	public static bool Paused;
	[NonSerialized]
	private static Dictionary<string, AudioClip> loadedSounds = new Dictionary<string, AudioClip>();
	[NonSerialized]
	private static List<string> nonPreLoadedAudio = new List<string>();
	
	
	
	
	
	public static void SetUpAudio ()
	{
		Paused = false;
		
		// Cleared first so the previous scene's clips are dropped. Names that are duplicated or
		// missing from Resources are skipped.
		loadedSounds.Clear();
		SFXToLoad scriptInScene = (UnityEngine.Object.FindObjectOfType(typeof(SFXToLoad)) as SFXToLoad);
		if (scriptInScene != null)
		{
			foreach(string clipName in scriptInScene.audioClipsToload)
			{
				if (!loadedSounds.ContainsKey(clipName))
				{
					AudioClip audioToLoad = (AudioClip)Resources.Load("sounds/" + clipName, typeof(AudioClip));
					if (audioToLoad != null)
					loadedSounds.Add(clipName, audioToLoad);
				}
			}
		}
		
		
		
		
	}
	

	
	public static void DeInitAudio ()
	{
		//List all sounds that were played without being preloaded
		foreach(string id in nonPreLoadedAudio)
		{
			Debug.Log(id + " was not preloaded");
		}
		
		loadedSounds.Clear();
	}
	
	public static GameObject PlaySoundLooped(Vector3 Location, string[] Sound, float Volume, float Range)
	{
		return PlaySoundLooped(Location, Sound, Volume, Range, 0.1f);
	}
	
	public static GameObject PlaySound(Vector3 Location, string[] Sound, float Volume, float Range)
	{
		if (Sound.Length == 0)
		return null;
		
		
		
		
		Volume = Mathf.Clamp(Volume,0,1.0f);
		
		string whichOne = Sound[0];
		
		
		
		// With several names, index 0 is never picked: {"a","b","c"} draws only from indices 1 and
		// 2.
		if (Sound.Length > 1)
		whichOne = Sound[UnityEngine.Random.Range(1,Sound.Length)];
		
		
		if (whichOne == "#PH")
		{
			// Range(1,20) gives 1 to 19, zero-padded below 10, so 7 becomes Ping 07 and 12 becomes
			// Ping 12.
			int ph = UnityEngine.Random.Range(1,20);
			
			if (ph < 10)
			whichOne = "Aircraft Hit Ping 0" + ph;
			else
			whichOne = "Aircraft Hit Ping " + ph;
		}
		
		if (whichOne == "#EXP")
		{
			// Gives 1 to 3, which means Explosion Dogfight 01 to 03.
			int exp = UnityEngine.Random.Range(1,4);
			
			
			whichOne = "Explosion Dogfight 0" + exp ;
		}
		
		
		
		AudioClip clipToPlay = null;
		
		if (loadedSounds.ContainsKey(whichOne))
		clipToPlay = loadedSounds[whichOne] as AudioClip;
		
		if (clipToPlay == null)
		{
			// Each name is recorded once, and the clip is then loaded on demand from Resources.
			if (!nonPreLoadedAudio.Contains(whichOne))
			nonPreLoadedAudio.Add(whichOne);
			
			clipToPlay = (AudioClip)Resources.Load("sounds/" + whichOne, typeof(AudioClip));
		}
		
		
		
		
		
		
			
		if (clipToPlay != null)
		{
	
		GameObject NoisePlayer = new GameObject("SoundPlaying");
		
		
		AudioSource mainAudioSource = NoisePlayer.AddComponent("AudioSource") as AudioSource;
		
		
		mainAudioSource.clip = clipToPlay;
		// Linear rolloff out to Range makes the sound silent beyond that distance.
		mainAudioSource.maxDistance = Range;
		mainAudioSource.rolloffMode = AudioRolloffMode.Linear;
		
		PlaySoundThenDestroy mainPST = NoisePlayer.AddComponent("PlaySoundThenDestroy") as PlaySoundThenDestroy;
		mainPST.localVolume = Volume;
	// This clip keeps playing while the game is paused.
	if (whichOne == "Button Click Menu")
	mainPST.PlayThroughPause = true;
		
		NoisePlayer.transform.position = Location;
		
		return NoisePlayer;
	
		
	
		}
		else
		{
			print(whichOne + " NULL SOUND!!!");
			return null;
	
		}
		
		
		
		
	}
	
	
	/// <summary>
	/// Builds a player with two AudioSources, hands the name list to LoopThroughArray and sets its
	/// CrossFadeTime to crossFade; the shorter overload passes 0.1.
	/// </summary>
	public static GameObject PlaySoundLooped(Vector3 Location, string[] Sound, float Volume, float Range, float crossFade)
	{
		if (Sound.Length == 0)
		return null;
		
		Volume = Mathf.Clamp(Volume,0,1.0f);
		if (Sound != null)
		{
		GameObject NoisePlayer = new GameObject("SoundPlaying");
		
		
		AudioSource mainAudioSource = NoisePlayer.AddComponent("AudioSource") as AudioSource;
		AudioSource aux = NoisePlayer.AddComponent("AudioSource") as AudioSource;
		
		
		LoopThroughArray mainLta = NoisePlayer.AddComponent("LoopThroughArray") as LoopThroughArray;
		mainLta.LoadAudioClips(Sound);
		mainLta.SoundDistancea = Range;
		mainLta.Volume = Volume;
		mainLta.CrossFadeTime = crossFade;
		
		return NoisePlayer;
	
		
	
		}
		else
		{
			print("NULL SOUND!!!");
			return null;
	
		}
		
		
		
		
	}
	
	public virtual void Main ()
	{
		
	}
}
