/*
 * Options screen. On opening it loads settings from disk and sets the difficulty, targets, music
 * and sound controls from the save and settings data. On closing it writes the controls back and
 * saves both. Volumes are treated as only on or off.
 */
using UnityEngine;

[System.Serializable]
public class OptionsMenuHandle : MobileMenuHandle {
	public MultiButtonSelectManager 	difficultySelection;
	public ToggleButtonAction			musicToggleAction;
	public ToggleButtonAction			sfxToggleAction;
	public ToggleButtonAction			targetsToggleAction;

	public override void StartMenu () {
		base.StartMenu();
		
		LoadSetings();
		
		if(difficultySelection != null)
			difficultySelection.SetSelected(SaveLoadData.currentSaveData.Difficulty);
		
		if(targetsToggleAction != null)
			targetsToggleAction.SetToggle(SaveLoadData.currentSaveData.Targets);
		
		if(musicToggleAction != null)
			musicToggleAction.SetToggle(saveLoadSettings.currentSettingsData.volumeMusic > 0.5f);
			
		if(sfxToggleAction != null)
			sfxToggleAction.SetToggle(saveLoadSettings.currentSettingsData.volumeSFX > 0.5f);
	}
	
	public override void EndMenu () {
		base.EndMenu ();
		
		if(difficultySelection != null)
			SaveLoadData.currentSaveData.Difficulty = difficultySelection.currentSelected;
		
		if(targetsToggleAction != null)
			SaveLoadData.currentSaveData.Targets = targetsToggleAction.GetToggle();
		
		
		if(musicToggleAction != null)
			saveLoadSettings.currentSettingsData.volumeMusic = musicToggleAction.GetToggle() ? 1 : 0;
			
		if(sfxToggleAction != null)
			saveLoadSettings.currentSettingsData.volumeSFX = sfxToggleAction.GetToggle() ? 1 : 0;
			
			
		SaveSetings();
	}
	
	void SaveSetings () {
		// The game save is written first, then the settings file.
		SaveLoadData.SaveCurrentData();
	
		// The settings save folder is chosen the first time it is needed, before serializing or
		// deserializing.
		if(saveLoadSettings.SaveFolder == string.Empty)
		    saveLoadSettings.SetSaveFolder();
		    
		saveLoadSettings.Serialize();
	}
	
	void LoadSetings () {
	    if(saveLoadSettings.SaveFolder == string.Empty)
		    saveLoadSettings.SetSaveFolder();
		    
		    saveLoadSettings.DeserializeFunc();
	}
}
