/*
 * Keeps a single music object alive across scene loads and chooses a track each frame from the
 * loaded scene's name and a few static flags. Track 999 means silence. Volume comes from the
 * settings as music times master times musicFade. When the target track changes, the volume first
 * fades below a threshold, then the new clip starts and the volume fades back up. Clips come from
 * either the original or the default array, depending on the soundtrack setting.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicPlayer : SoundController
{
	public DiaryTrackSellect diaryTrackObject;
	/// <summary>
	/// Static, so every instance shares it and it survives scene loads. When true, it selects track
	/// 10, unlooped, for any scene not named in Update.
	/// </summary>
	[NonSerialized]
	public static bool LevelIntoPlaying;
	/// <summary>
	/// The last soundtrack choice seen. When the setting differs from it, Update forces a reload
	/// from the other clip array.
	/// </summary>
	[NonSerialized]
	public static bool expectingOriginalMusic;
	
	public AudioClip[] MusicTracks;
	public AudioClip[] OGMusicTraccks;
	public int TargetTrack;
	public int CurrentTrack;
			
	
	public float VolumeTarget = 1;
		
		public float MusicVolume;
		public float CurrentMusicVolume = 1;
		
		public float musicFade = 1;
		
		
		public bool TheOneAndOnly;
		
		
		public int diaryMusicTrack;
		
		
	public virtual void Start ()
	{
		LoadSettings();
		DontDestroyOnLoad(transform.gameObject);
		// Keeps the first tagged music object. A copy arriving with a reloaded scene finds two
		// objects tagged MusicEmm and destroys itself.
		if (!TheOneAndOnly)
		if (GameObject.FindGameObjectsWithTag("MusicEmm").Length == 1)
		TheOneAndOnly = true;
		else
		Destroy(this.gameObject);
		
	}
	
	public virtual void Update ()
	{
		
		bool eng = true;
		audio.loop = true;
		// Base volume from the settings; scenes that want silence override VolumeTarget to 0
		// below.
		CurrentMusicVolume = saveLoadSettings.currentSettingsData.volumeMusic * saveLoadSettings.currentSettingsData.volumeMaster * musicFade;
			VolumeTarget = CurrentMusicVolume;
		
		
		
		if (Application.loadedLevelName == "MainMenu" || Application.loadedLevelName == "ZenraviaScenes")
		{
			if (TargetTrack !=8 && TargetTrack != 9 && TargetTrack != 7)
			TargetTrack = UnityEngine.Random.Range(8,10);
			VolumeTarget = CurrentMusicVolume;
		}
		else
		if (Application.loadedLevelName == "MedalScene")
		{
			if (TargetTrack != 18)
			TargetTrack = 18;
			VolumeTarget = CurrentMusicVolume;
		}
		else
		if (Application.loadedLevelName == "OptionsMenu" ||Application.loadedLevelName == "OptionsMenuiPad" || Application.loadedLevelName == "SaveMenu" || Application.loadedLevelName == "Language")
		{
			if (TargetTrack != 3 && TargetTrack != 4 && TargetTrack != 5 && TargetTrack != 6)
			{
			
			// Picks one of 3 to 6. A track already in that set is kept.
			TargetTrack = UnityEngine.Random.Range(3,7);
			print(TargetTrack);
		}
		}
		else
		if (Application.loadedLevelName == "Patrol")
		{
			TargetTrack = 11;
			VolumeTarget = CurrentMusicVolume;
		}
		else
		
		if (Application.loadedLevelName == "RedBarronChase")
		{
			TargetTrack = 11;
			VolumeTarget = CurrentMusicVolume;
		}
		else
		
		if (Application.loadedLevelName == "RosterMenu")
		{
			if (TargetTrack != 8 && TargetTrack != 9)
			TargetTrack = UnityEngine.Random.Range(8,10);
			VolumeTarget = CurrentMusicVolume;
		}
		else
		if (Application.loadedLevelName == "DiaryNew")
		{
			
			if (diaryTrackObject != null)
			{
				int whichTrack = diaryTrackObject.currentMission(SaveLoadData.currentSaveData.MissionUpto);
				// A result of 999 from the diary selector means there is no mission-specific
				// track, so the default 3 is used.
				if (whichTrack != 999)
				TargetTrack = whichTrack;
				else
				TargetTrack = 3;
			}
			else
			TargetTrack = 3;
			
			
			VolumeTarget = CurrentMusicVolume;
		}
		else
		if (Application.loadedLevelName == "Bustplane" || Application.loadedLevelName == "BustplaneiPad")
		{
			TargetTrack = 12;
			VolumeTarget = CurrentMusicVolume;
			audio.loop = false;
		}
		else
		if (Application.loadedLevelName == "Funeral")
		{
			
			if (FuneralScript.FuneralNotDismissal == eng)
			{
				
			if (FuneralScript.funeralOriginal == eng)
			{
				TargetTrack = 7;
				VolumeTarget = CurrentMusicVolume;
			}
			else
			{
				audio.loop = false;
				TargetTrack = 15;
				VolumeTarget = CurrentMusicVolume;
			}
				
			}
		}
		else
		
		if (Application.loadedLevelName == "Loading")
		{
			TargetTrack = 999;
			VolumeTarget = 0;
		}
		
		else
		if (Application.loadedLevelName == "MissionBriefing")
		{
			if (TargetTrack != 8 && TargetTrack != 9)
			TargetTrack = UnityEngine.Random.Range(8,10);
		}
		else
		if (Application.loadedLevelName == "End")
		TargetTrack = 14;
		else
		if (Application.loadedLevelName == "Credits")
		TargetTrack = 14;
		else
		if (Application.loadedLevelName == "EndLvlScene")
		{
			if (TargetTrack !=8 && TargetTrack != 9)
			TargetTrack = UnityEngine.Random.Range(8,10);
			VolumeTarget = CurrentMusicVolume;
		}
		else
		
		if (Application.loadedLevelName == "Casualties")
		{
			if (TargetTrack !=8 && TargetTrack != 9)
			TargetTrack = UnityEngine.Random.Range(8,10);
			VolumeTarget = CurrentMusicVolume;
		}
		else
		
	
	if (LevelIntoPlaying == eng)
		{
			TargetTrack = 10;
			VolumeTarget = CurrentMusicVolume;
			audio.loop = false;
		}
		else
		if (Application.loadedLevelName == "DogfightPrefabTest")
		{
			TargetTrack = 999;
			VolumeTarget = 0;
		}
		else
		{
			TargetTrack = 999;
			VolumeTarget = 0;
		}
		
		// Tracks swap only once the volume has faded below 0.05; until then VolumeTarget is held
		// at 0. The new clip is indexed by track number, so each index in use must exist in both
		// clip arrays. A target of 999 never loads a clip and simply stays faded.
		if (TargetTrack != CurrentTrack)
		{
			if (MusicVolume < 0.05f)
			{
				if (TargetTrack != 999)
				{
				CurrentTrack = TargetTrack;
			if (saveLoadSettings.currentSettingsData.OGSoundTrack == eng)
			audio.clip = OGMusicTraccks[CurrentTrack];
			else
			audio.clip = MusicTracks[CurrentTrack];
			VolumeTarget = CurrentMusicVolume;
			audio.Play();
			
			}
			}
			else
			VolumeTarget = 0;
		}
		
		
		if (expectingOriginalMusic != saveLoadSettings.currentSettingsData.OGSoundTrack)
		{
			CurrentTrack = 999;
			expectingOriginalMusic = saveLoadSettings.currentSettingsData.OGSoundTrack;
		}
		
		
		// Exponential smoothing: each frame closes 5·deltaTime of the remaining gap. At 60 fps
		// that is about 8.3% per frame, so fading from 1 to below 0.05 takes about 35 frames,
		// roughly 0.6 s.
		MusicVolume = Mathf.Lerp(MusicVolume,VolumeTarget,Time.deltaTime*5);
		audio.volume = MusicVolume;
		
				
	}
	
	
}
