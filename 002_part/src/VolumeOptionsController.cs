/*
 * Mirrors the three volume levels between its public fields and the shared settings: Start loads
 * them from the settings, then Update writes the fields back every frame, so field edits take
 * effect while it runs.
 */
using UnityEngine;

[System.Serializable]
public class VolumeOptionsController : MonoBehaviour {

	public float MasterVolume;
	public float MusicVolume;
	public float FXVolume;
	
	public VolumeOptionsController () {

		// These defaults hold only until Start replaces them with the saved values.
		MasterVolume = 100;
		MusicVolume = 60;
		FXVolume = 80;
	}

	public virtual void Start()
	{
		MasterVolume = saveLoadSettings.currentSettingsData.volumeMaster;
		MusicVolume = saveLoadSettings.currentSettingsData.volumeMusic;
		FXVolume = saveLoadSettings.currentSettingsData.volumeSFX;
	}

	public virtual void Update () 
	{
		saveLoadSettings.currentSettingsData.volumeMaster = MasterVolume;
		saveLoadSettings.currentSettingsData.volumeMusic = MusicVolume;
		saveLoadSettings.currentSettingsData.volumeSFX = FXVolume;
	}

	public virtual void Main () {
	}
}
