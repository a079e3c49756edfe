/*
 * Runs the dogfight pause menu as a small state machine: MenuState picks which of the main,
 * options (desktop or mobile) and quit panels is shown, and RefreshGUI applies that every frame.
 * PauseMenuAction buttons call ButtonDownFunc to change state, resume or quit, and call the toggle
 * methods to flip saved settings. In the two test scenes, resume and quit act on
 * DogfightController's static fields directly. In other scenes they invoke the ClosePauseMenu and
 * EndLevel callables instead.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenuDogfight : MonoBehaviour  {

    public PauseMenuState MenuState = PauseMenuState.Main;

    public Transform MainMenuContent;
    public Transform OptionsMenuContent;
    public Transform MobileOptionsMenuContent;
    public Transform ExitOptionsContent;



    public VolumeBarController materVolume;
    public VolumeBarController musicVolume;
    public VolumeBarController sfxVolume;


		/// <summary>
		/// Set by other code; each is checked for null and called with no arguments.
		/// </summary>
		public Boo.Lang.ICallable ClosePauseMenu;
		public Boo.Lang.ICallable EndLevel; //Can probably use a delegate but this is just reusing legacy code
		public DogfightController dogFightController;


    public void Start()
    {
			LoadAudio();
    }

    public void Update()
    {
        // Panel visibility is rebuilt every frame, so a panel switched on elsewhere is turned back
        // to match MenuState.
        RefreshGUI();
    }

		public void ButtonDownFunc(ButtonDown ButtonDownItem)
		{
			switch(ButtonDownItem){
				case(ButtonDown.Options):{MenuState = PauseMenuState.Options; RefreshGUI();} break;
				// Resume does not change MenuState, so the panel shown stays as it was.
				case(ButtonDown.Resume):{				
					if(Application.loadedLevelName == "DogfightPrefabTest" || Application.loadedLevelName == "DogfightPrefabTestMobile"){
					DogfightController.Paused = false;
				}else{
					if(ClosePauseMenu != null)
						ClosePauseMenu.Call(new object[0]);
				} break;}
				case(ButtonDown.Quit):{ MenuState = PauseMenuState.Quit; RefreshGUI();} break;
				// Back saves the audio-bar values before returning to the main panel, whichever
				// panel it is pressed from.
				case(ButtonDown.Back):{ SaveAudio(); MenuState = PauseMenuState.Main;RefreshGUI();} break;
				case(ButtonDown.OkQuit):{
						if(Application.loadedLevelName == "DogfightPrefabTest" || Application.loadedLevelName == "DogfightPrefabTestMobile"){
						    // In test scenes, quitting marks the output as Ditch, unpauses and
						    // starts the controller's screen effect, so dogFightController must be
						    // assigned there.
						    DogfightController.OutputState = OutputStates.Ditch;
						    DogfightController.Paused = false;
							dogFightController.EstablishFlickyScreen();
						}else{
							if(EndLevel != null)
							EndLevel.Call(new object[0]);
						}			
						RefreshGUI();
				}break;
			}
			
			}

    public bool ToggleYAxis()
    {
			// Flips invertYAxis, stores it as Y or N through SaveManager and serializes the
			// settings. It then returns the new value, so true means inverted.
			var localbool = true;
        if (saveLoadSettings.currentSettingsData.invertYAxis == localbool)
        {
            saveLoadSettings.currentSettingsData.invertYAxis = false;
            SaveManager.SaveItem("InvertY", "N");
						saveLoadSettings.Serialize();
        }
        else
        {
            saveLoadSettings.currentSettingsData.invertYAxis = true;
            SaveManager.SaveItem("InvertY","Y");
					saveLoadSettings.Serialize();
        }
        return saveLoadSettings.currentSettingsData.invertYAxis;
    }

    /// <summary>
    /// Flips the saved Targets flag but always returns false and does not serialize, so callers
    /// must read SaveLoadData for the new state.
    /// </summary>
    public bool ToggleTargets()
    {
			var localbool = true;
        if (SaveLoadData.currentSaveData.Targets == localbool)
        {
            SaveLoadData.currentSaveData.Targets = false;
        }
        else
        {
            SaveLoadData.currentSaveData.Targets = true;
        }
        return false;
    }

    public void LoadAudio()
    {
			// Mobile builds skip the volume bars entirely. Each bar is optional and loads its
			// value when the menu starts.
			if(GlobalVars.BuildDevice() == buildDevices.Mobile){return;}
        if (materVolume != null)
            materVolume.SetOnOpen();
        if (musicVolume != null)
            musicVolume.SetOnOpen();
        if (sfxVolume != null)
            sfxVolume.SetOnOpen();
    }

    public void SaveAudio()
    {
		if(GlobalVars.BuildDevice() == buildDevices.Mobile){return;}
        if (materVolume != null)
            materVolume.SaveOnExit();
        if (musicVolume != null)
            musicVolume.SaveOnExit();
        if (sfxVolume != null)
            sfxVolume.SaveOnExit();
    }

    /// <summary>
    /// MainMenuContent, OptionsMenuContent and ExitOptionsContent must be assigned; only the mobile
    /// options panel may be null. Any other MenuState value leaves the panels as they are.
    /// </summary>
    public void RefreshGUI()
    {
        switch (MenuState)
        {
            case (PauseMenuState.Main):
                {
                    MainMenuContent.gameObject.SetActive(true);
                    OptionsMenuContent.gameObject.SetActive(false);
                    ExitOptionsContent.gameObject.SetActive(false);
                    if (MobileOptionsMenuContent != null)
                    {
                        MobileOptionsMenuContent.gameObject.SetActive(false);
                    }
                }
                break;
            case (PauseMenuState.Options):
                {
                    ExitOptionsContent.gameObject.SetActive(false);
                    MainMenuContent.gameObject.SetActive(false);
                    if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                    {
                        OptionsMenuContent.gameObject.SetActive(false);
                        if (MobileOptionsMenuContent != null)
                        {
                            MobileOptionsMenuContent.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        OptionsMenuContent.gameObject.SetActive(true);
                        if (MobileOptionsMenuContent != null)
                        {
                            MobileOptionsMenuContent.gameObject.SetActive(false);
                        }
                    }

                }
                break;
            case (PauseMenuState.Quit):
                {
                    MainMenuContent.gameObject.SetActive(false);
                    OptionsMenuContent.gameObject.SetActive(false);
                    ExitOptionsContent.gameObject.SetActive(true);
                    if (MobileOptionsMenuContent != null)
                    {
                        MobileOptionsMenuContent.gameObject.SetActive(false);
                    }

                }
                break;
        }


    }

}
