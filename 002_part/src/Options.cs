/*
 * Drives a multi-panel options menu: ButtonDown receives numbered button presses, switches
 * CurrentMenu and edits either staged fields on this component or the shared
 * saveLoadSettings.currentSettingsData and SaveLoadData.currentSaveData records. Update reads
 * CurrentMenu every frame to show one of six panels, and it refreshes the difficulty and
 * plane-colour labels. Video choices (antialiasing, vsync, resolution and toggles) stay in fields
 * until button 16 writes them and calls SetVideo. Gameplay choices are written by SetGameplay when
 * that panel is left. Buttons 2 and 3 load their panel's stored values before showing it, so edits
 * start from the saved state.
 */
using UnityEngine;

 [System.Serializable]
 public class Options : MonoBehaviour
{
	public TextMesh mobileControllsIf;
	
	public VolumeBarController MasterVol;
	public VolumeBarController MusicVol;
	public VolumeBarController SFXVol;
	
	public tiltBarSense tiltX;
	public tiltBarSense tiltY;
	
	public Transform OptionsMain;
	public Transform OptionsSound;
	public Transform OptionsGameplay;
	public Transform OptionsVideo;
	public Transform OptionsCont;
	public Transform YesNoScreen;
	
	
	/// <summary>
	/// Selects the visible panel: 0 main, 1 sound, 2 gameplay, 3 video, 4 controls, 5 confirmation;
	/// Update acts only on these six values.
	/// </summary>
	public int CurrentMenu;
	public bool FullscreenToggle = true;
	public bool ShadowsToggle = true;
	public bool WeatherToggle = true;
	public bool TargetsToggle = true;
	
	/// <summary>
	/// Staged antialiasing (0 to 2) and vsync (0 to 3) choices; they reach currentSettingsData only
	/// through button 16, and button 15 or GetVideo reloads them from it.
	/// </summary>
	public int tempAA;
	public int tempVsync;
	
	public Transform voiceActingTick;
	public Transform OGSTTick;
	public Transform InvertTick;
	public TextMesh PlaneColorText;

	/// <summary>
	/// Filled from GlobalVars.GetResolutions in Start and GetVideo; CurrentResolution indexes it,
	/// and buttons 13 and 14 wrap around its ends.
	/// </summary>
	public Resolution[] resolutionsLoaded;
	int MaxResolutions = 10;
	
	public int CurrentResolution;
	/// <summary>
	/// Width and height shown on the video panel; only GetRezz writes it, so on platforms that
	/// GetRezz skips it keeps its last value, which is zero before any write.
	/// </summary>
	Vector2 ResolutionSellected;
	public TextMesh ResolutionMesh;
	public TextMesh DifficultyMesh;
	public TextMesh AAMesh;
	public TextMesh VSMesh;
	public int DifficultySetting;
	
	/// <summary>
	/// Set to 1 while KeyMenu waits for the next key or mouse press to assign to ActionKey, and 0
	/// otherwise.
	/// </summary>
	public int ListeningForKey;
	public string ActionKey  = "Space";
	

	/// <summary>
	/// Syncs the tilt bars, tick marks and control-mode label to the stored settings, and loads the
	/// resolution list and input bindings before any panel is used.
	/// </summary>
	public virtual void Start (){

		if(tiltX!=null)
			tiltX.SetOnOpen();
		if(tiltY!=null)
			tiltY.SetOnOpen();
		
		if(voiceActingTick!=null)
		{
			if(saveLoadSettings.currentSettingsData.vOUsed==true)
				voiceActingTick.gameObject.SetActive(true);
			else
				voiceActingTick.gameObject.SetActive(false);
		}
		
		resolutionsLoaded = GlobalVars.GetResolutions();
	
		BindingTest.SetDefaultsorSettings();



		
		if(InvertTick != null)
		{
			if(!saveLoadSettings.currentSettingsData.invertYAxis )
       			 InvertTick.gameObject.SetActive(false);
			else
				InvertTick.gameObject.SetActive(true);
		}
		
		if(OGSTTick != null)
		{
			if(!saveLoadSettings.currentSettingsData.OGSoundTrack)
       			 OGSTTick.gameObject.SetActive(false);
			else
				OGSTTick.gameObject.SetActive(true);
		}
		
		if(mobileControllsIf.text != null)
		{
			if(saveLoadSettings.currentSettingsData.mobileControllMode == 0)
       			 mobileControllsIf.text = Translator.GetText("#TouchContr");
			else
				mobileControllsIf.text = Translator.GetText("#TtiltContr");
		}
	}
	/// <summary>
	/// Saves the tilt bars, then copies the staged difficulty and targets toggle into the save
	/// record and persists it; buttons 0 and 25 call it when leaving the gameplay panel.
	/// </summary>
	public virtual void SetGameplay (){
		if(tiltX!=null)
			tiltX.SaveOnExit();
		if(tiltY!=null)
			tiltY.SaveOnExit();
		
		print("SET");
		SaveLoadData.currentSaveData.Difficulty = DifficultySetting;
		SaveLoadData.currentSaveData.Targets = TargetsToggle;
		SaveLoadData.SaveCurrentData();
	}
	/// <summary>
	/// Reverse of SetGameplay: when button 2 opens the gameplay panel, it loads difficulty and
	/// targets from the save record into the staged fields.
	/// </summary>
	public virtual void GetGameplay (){
		print("GET");
		DifficultySetting = SaveLoadData.currentSaveData.Difficulty;
		TargetsToggle = SaveLoadData.currentSaveData.Targets;
	}
	
	/// <summary>
	/// Flips the stored soundtrack flag and mirrors it on the tick; it changes only
	/// currentSettingsData and writes nothing to disk itself.
	/// </summary>
	public virtual void ChangeOGSTSettings (){
		

		
		saveLoadSettings.currentSettingsData.OGSoundTrack = !saveLoadSettings.currentSettingsData.OGSoundTrack; 
		
		
		if(!saveLoadSettings.currentSettingsData.OGSoundTrack)
       		 OGSTTick.gameObject.SetActive(false);
		else
			OGSTTick.gameObject.SetActive(true);
	}
	/// <summary>
	/// Maps tempAA 0, 1 and 2 to the three translated frame texts, and tempVsync 0 to 3 to None,
	/// 2X, 4X and 8X; a value outside those ranges leaves its label unchanged.
	/// </summary>
	public virtual void setAAText (){
		if(tempAA == 0)
			AAMesh.text =Translator.GetText("#NoneFrame");
		else if(tempAA == 1)
			AAMesh.text = Translator.GetText("#EveryOtherFrame");
		else if(tempAA == 2)
			AAMesh.text = Translator.GetText("#EveryFrame");
		print(tempVsync);	
		if(tempVsync == 0)
			VSMesh.text = "None";
		else if(tempVsync == 1)
			VSMesh.text = "2X";
		else if(tempVsync == 2)
			VSMesh.text = "4X";
		else if(tempVsync == 3)
			VSMesh.text = "8X";
	}
	/// <summary>
	/// Same toggle-and-tick pattern as ChangeOGSTSettings, applied to Y-axis inversion.
	/// </summary>
	public virtual void ChangeInvertSettings (){
		
	
		
		saveLoadSettings.currentSettingsData.invertYAxis = !saveLoadSettings.currentSettingsData.invertYAxis; 
		
		
		if(!saveLoadSettings.currentSettingsData.invertYAxis )
       		 InvertTick.gameObject.SetActive(false);
		else
			InvertTick.gameObject.SetActive(true);
	}
	/// <summary>
	/// Commits the staged video toggles into currentSettingsData and saves them through
	/// GlobalVars.SaveOptions before applying the resolution. SetResolution is called once
	/// unconditionally and again when the build device is PC.
	/// </summary>
	public virtual void SetVideo (){
	
		saveLoadSettings.currentSettingsData.fullScreen = FullscreenToggle;

		saveLoadSettings.currentSettingsData.shadows = ShadowsToggle;
		
		saveLoadSettings.currentSettingsData.weatherEffects = WeatherToggle;

		GlobalVars.SaveOptions();
		
	
		GlobalVars.SetResolution();
		if(GlobalVars.BuildDevice() == buildDevices.PC)
			GlobalVars.SetResolution();
		
	}
	/// <summary>
	/// Loads the stored video settings into the staged fields and labels when button 3 opens the
	/// video panel. CurrentResolution is reset to 0, so the selector starts at the first entry of
	/// the freshly loaded list.
	/// </summary>
	public virtual void GetVideo (){
			 tempAA = saveLoadSettings.currentSettingsData.antiAlysing;
			 tempVsync = saveLoadSettings.currentSettingsData.vSync;

			 setAAText();
			
			FullscreenToggle = saveLoadSettings.currentSettingsData.fullScreen;
			
			resolutionsLoaded = GlobalVars.GetResolutions();
			CurrentResolution = 0;
			ShadowsToggle = saveLoadSettings.currentSettingsData.shadows;
			WeatherToggle = saveLoadSettings.currentSettingsData.weatherEffects;
		
	}
	public virtual void LoadOptions (){
		
	}
	/// <summary>
	/// Runs every frame and shows the panel chosen by CurrentMenu while hiding the other five, so
	/// setting CurrentMenu is enough to switch panels.
	/// </summary>
	public virtual void Update (){
		if(CurrentMenu == 0)
		{
			OptionsMain.gameObject.SetActive(true);
			OptionsSound.gameObject.SetActive(false);
			OptionsGameplay.gameObject.SetActive(false);
			OptionsVideo.gameObject.SetActive(false);
			OptionsCont.gameObject.SetActive(false);
			YesNoScreen.gameObject.SetActive(false);
		}
		if(CurrentMenu == 1)
		{
			OptionsMain.gameObject.SetActive(false);
			OptionsSound.gameObject.SetActive(true);
			OptionsGameplay.gameObject.SetActive(false);
			OptionsVideo.gameObject.SetActive(false);
			OptionsCont.gameObject.SetActive(false);
			YesNoScreen.gameObject.SetActive(false);
			
		}
		if(CurrentMenu == 2)
		{
			OptionsMain.gameObject.SetActive(false);
			OptionsSound.gameObject.SetActive(false);
			OptionsGameplay.gameObject.SetActive(true);
			OptionsVideo.gameObject.SetActive(false);
			OptionsCont.gameObject.SetActive(false);
			YesNoScreen.gameObject.SetActive(false);
			
		}
		if(CurrentMenu == 3)
		{
			OptionsMain.gameObject.SetActive(false);
			OptionsSound.gameObject.SetActive(false);
			OptionsGameplay.gameObject.SetActive(false);
			OptionsVideo.gameObject.SetActive(true);
			OptionsCont.gameObject.SetActive(false);
			YesNoScreen.gameObject.SetActive(false);
			// Refreshes the resolution label every frame while the video panel is open, so the
			// effect of buttons 13 and 14 shows at once.
			GetRezz();
			ResolutionMesh.text = "("+ResolutionSellected.x+"x"+ResolutionSellected.y+")";
		}
		
		if(CurrentMenu == 4)
		{
			OptionsMain.gameObject.SetActive(false);
			OptionsSound.gameObject.SetActive(false);
			OptionsGameplay.gameObject.SetActive(false);
			OptionsVideo.gameObject.SetActive(false);
			OptionsCont.gameObject.SetActive(true);
			YesNoScreen.gameObject.SetActive(false);
			BindingTest.UpdateInputs();
		}
		if(CurrentMenu == 5)
		{
			OptionsMain.gameObject.SetActive(false);
			OptionsSound.gameObject.SetActive(false);
			OptionsGameplay.gameObject.SetActive(false);
			OptionsVideo.gameObject.SetActive(false);
			OptionsCont.gameObject.SetActive(false);
			YesNoScreen.gameObject.SetActive(true);
		}
		
		
		// These labels refresh whatever panel is open; a difficulty outside 0 to 2 or a colour
		// outside 0 to 3 keeps the previous text.
		if(DifficultySetting == 0)
			DifficultyMesh.text = Translator.GetText("#Diff1");
		else if(this.DifficultySetting == 1)
			DifficultyMesh.text = Translator.GetText("#Diff2");
		else if(this.DifficultySetting == 2)
			DifficultyMesh.text = Translator.GetText("#Diff3");
		
		if(saveLoadSettings.currentSettingsData.planeColour == 0)
			PlaneColorText.text = Translator.GetText("#Yellow");
		else if(saveLoadSettings.currentSettingsData.planeColour == 1)		
			PlaneColorText.text = Translator.GetText("#Black");
		else if(saveLoadSettings.currentSettingsData.planeColour == 2)
			PlaneColorText.text = Translator.GetText("#Green");
		else if(saveLoadSettings.currentSettingsData.planeColour == 3)	
			PlaneColorText.text = Translator.GetText("#Purple");
		
	}
	/// <summary>
	/// Copies the selected resolution into ResolutionSellected only on the Windows player or editor
	/// and the macOS player, and only while CurrentResolution is below the list length; otherwise
	/// the previous value stays.
	/// </summary>
	public virtual void GetRezz (){
		
	if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform ==
		RuntimePlatform.WindowsEditor  || Application.platform == RuntimePlatform.OSXPlayer)
		{
			if(CurrentResolution < resolutionsLoaded.Length && resolutionsLoaded.Length >= 0){
	            ResolutionSellected = new Vector2(resolutionsLoaded[CurrentResolution].width, 
	                resolutionsLoaded[CurrentResolution].height);
	        }
		}
		
	}
	
	
	/// <summary>
	/// Unity can call OnGUI several times per frame, so the joystick names are passed to
	/// BindingTest on each GUI event.
	/// </summary>
	public virtual void  OnGUI (){
		MainOptionsMenu();
		BindingTest.SetCurrInputs(Input.GetJoystickNames());
	}
	public virtual void  MainOptionsMenu (){
		
	}
	/// <summary>
	/// Dispatches menu buttons by ID. The IDs in the if blocks are distinct, so at most one block
	/// runs, and an unlisted ID does nothing.
	/// </summary>
	public virtual void  ButtonDown ( int ButtonID   ){
		// Button 0 is Back, and its effect depends on the panel being left.
		if(ButtonID == 0)
		{
			// From the main panel it loads the MainMenu scene and saves the options.
			if(CurrentMenu == 0)
			{
				Application.LoadLevel("MainMenu");
				GlobalVars.SaveOptions();
			}
			else if (CurrentMenu == 1)
			{
				// The volume bars save their values before the settings are serialized, so
				// Serialize writes the new levels.
				MasterVol.SaveOnExit();
				MusicVol.SaveOnExit();
				SFXVol.SaveOnExit();
				CurrentMenu = 0;
				saveLoadSettings.Serialize();
			}
			else if (CurrentMenu == 3)
			{
			
				// Leaving the video panel this way does not commit the staged values; GetVideo
				// reloads them from settings on the next visit.
				CurrentMenu = 0;
			}
			else if (CurrentMenu == 2)
			{
				SetGameplay();
				CurrentMenu = 0;
			}
			else if (CurrentMenu == 4)
			{
				// Leaving the controls panel returns to the gameplay panel rather than to main,
				// then reruns settings deserialization and the binding setup that Start performs.
				CurrentMenu = 2;
				saveLoadSettings.DeserializeFunc();
				BindingTest.SetDefaultsorSettings();
				
			}
			else
			{
				CurrentMenu = 0;
			}
		}
		// Buttons 1 to 3 open a panel and load its values first; button 4 opens the controls panel
		// without loading anything.
		if(ButtonID == 1)
		{
			CurrentMenu = 1;
			MasterVol.SetOnOpen();
			MusicVol.SetOnOpen();
			SFXVol.SetOnOpen();
		}
		if(ButtonID == 2)
		{
			CurrentMenu = 2;
			GetGameplay();
		}
		if(ButtonID == 3)
		{
		
			CurrentMenu = 3;
			GetVideo();
			
		}
		if(ButtonID == 4)
		{
			CurrentMenu = 4;
		}
		if(ButtonID == 11)
		{
			if(FullscreenToggle == true)
				FullscreenToggle = false;
			else
				FullscreenToggle = true;
		}
		if(ButtonID == 12)
		{
			if(ShadowsToggle == true)
				ShadowsToggle = false;
			else
				ShadowsToggle = true;
		}
		// Resolution selector with wrap-around: with 5 entries, stepping down from 0 gives 4 and
		// stepping up from 4 gives 0.
		if(ButtonID == 13)
		{
			if(CurrentResolution > 0)
				CurrentResolution -= 1;
			else
				CurrentResolution = resolutionsLoaded.Length - 1;
		}
		if(ButtonID == 14)
		{
			if(CurrentResolution < resolutionsLoaded.Length - 1)
				CurrentResolution += 1;
			else
				CurrentResolution = 0;
		}
		// Cancels video edits by reloading the staged antialiasing and vsync values from stored
		// settings, then returns to the main panel.
		if(ButtonID == 15)
		{
			tempAA = saveLoadSettings.currentSettingsData.antiAlysing;
			tempVsync = saveLoadSettings.currentSettingsData.vSync;
			setAAText();
			if(saveLoadSettings.currentSettingsData.antiAlysing == 0)
				AAMesh.text = Translator.GetText("#NoneFrame");
			else if(saveLoadSettings.currentSettingsData.antiAlysing == 1)
				AAMesh.text = Translator.GetText("#EveryOtherFrame");
			else if(saveLoadSettings.currentSettingsData.antiAlysing == 2)
				AAMesh.text = Translator.GetText("#EveryFrame");
			
			
			CurrentMenu = 0;
		
		}
		// Applies video edits: the staged values and the selected list entry are written into
		// currentSettingsData before SetVideo saves and applies them. It indexes
		// resolutionsLoaded, so the list must hold an entry at CurrentResolution.
		if(ButtonID == 16)
		{
			saveLoadSettings.currentSettingsData.antiAlysing = tempAA;
			saveLoadSettings.currentSettingsData.vSync = tempVsync;
			setAAText();
			saveLoadSettings.currentSettingsData.resolution.x = resolutionsLoaded[CurrentResolution].width;
			saveLoadSettings.currentSettingsData.resolution.y = resolutionsLoaded[CurrentResolution].height;
			CurrentMenu = 0;
			GetRezz();
			SetVideo();
		}
		// Difficulty wraps over 0 to 2: stepping down from 0 gives 2, and stepping up from 2 gives
		// 0.
		if(ButtonID == 17)
		{
			
			if(DifficultySetting > 0){
				DifficultySetting -= 1;
			}
			else
				DifficultySetting = 2;
		}
		if(ButtonID == 18)
		{
			
			if(DifficultySetting < 2)
				DifficultySetting += 1;
			else
				DifficultySetting = 0;
		}
		// Deletes all PlayerPrefs keys, resets the tutorial to its first stage and restarts from
		// the SplashScreens scene.
		if(ButtonID == 20)
		{
			PlayerPrefs.DeleteAll();
			CurrentMenu = 0;
			
			Training.CurrentTutorialState = TutorialStates.AddPilotClick;
			
			Training.TutorialStage = 0;
			Training.CurrentTutorialState = TutorialStates.AddPilotClick;
			Application.LoadLevel("SplashScreens");
		}
		if(ButtonID == 21)
		{
			CurrentMenu = 4;
		}
		if(ButtonID == 22)
		{
			if(WeatherToggle == true)
				WeatherToggle = false;
			else
				WeatherToggle = true;
		}
		if(ButtonID == 23)
		{
			if(TargetsToggle == true)
				TargetsToggle = false;
			else
				TargetsToggle = true;
		}
		if(ButtonID == 24)
		{
			CurrentMenu = 5;
		}
		// Confirms on the controls or gameplay panel. From panel 4 it saves the bindings and sets
		// panel 2; the next check then also matches, so it goes on to panel 0 and runs
		// SetGameplay.
		if(ButtonID == 25)
		{
			if(CurrentMenu == 4)
			{
				CurrentMenu = 2;
				BindingTest.SaveSettings();
			}
			if(CurrentMenu == 2)
			{
				CurrentMenu = 0;
				SetGameplay();
			}
		}	
		// Cycles the plane colour forward among the colours allowed by GlobalVars.ColorsAvaliable:
		// with 2 it toggles between 0 and 2, with 3 it runs 0, 2, 3, 0, and with 4 it runs 0, 2,
		// 3, 1, 0. A colour outside the current cycle, such as 1 with 3 colours, is left as it is.
		if(ButtonID == 26)
		{
			if(GlobalVars.ColorsAvaliable == 2 )
			{
				if(saveLoadSettings.currentSettingsData.planeColour == 0)
					saveLoadSettings.currentSettingsData.planeColour = 2;
				else
					saveLoadSettings.currentSettingsData.planeColour = 0;
			}
			
			if(GlobalVars.ColorsAvaliable == 3)
			{
				if(saveLoadSettings.currentSettingsData.planeColour == 0)
					saveLoadSettings.currentSettingsData.planeColour = 2;
				else if(saveLoadSettings.currentSettingsData.planeColour == 2)
					saveLoadSettings.currentSettingsData.planeColour = 3;
				else if(saveLoadSettings.currentSettingsData.planeColour == 3)
					saveLoadSettings.currentSettingsData.planeColour = 0;
			}
			
			if(GlobalVars.ColorsAvaliable == 4)
			{
				if(saveLoadSettings.currentSettingsData.planeColour == 0)
					saveLoadSettings.currentSettingsData.planeColour = 2;
				else if(saveLoadSettings.currentSettingsData.planeColour == 2)
					saveLoadSettings.currentSettingsData.planeColour = 3;
				else if(saveLoadSettings.currentSettingsData.planeColour == 3)
					saveLoadSettings.currentSettingsData.planeColour = 1;
				else if(saveLoadSettings.currentSettingsData.planeColour == 1)
					saveLoadSettings.currentSettingsData.planeColour = 0;
			}	
		}
		// Runs the same cycles backwards: with 3 colours 0, 3, 2, 0, and with 4 colours 0, 1, 3,
		// 2, 0.
		if(ButtonID == 27)
		{
			if(GlobalVars.ColorsAvaliable == 2 )
			{
				if(saveLoadSettings.currentSettingsData.planeColour == 0)
					saveLoadSettings.currentSettingsData.planeColour = 2;
				else
					saveLoadSettings.currentSettingsData.planeColour = 0;
			}
			
			if(GlobalVars.ColorsAvaliable == 3)
			{
				if(saveLoadSettings.currentSettingsData.planeColour == 0)
					saveLoadSettings.currentSettingsData.planeColour = 3;
				else if(saveLoadSettings.currentSettingsData.planeColour == 2)
					saveLoadSettings.currentSettingsData.planeColour = 0;
				else if(saveLoadSettings.currentSettingsData.planeColour == 3)
					saveLoadSettings.currentSettingsData.planeColour = 2;
			}
			
			if(GlobalVars.ColorsAvaliable == 4)
			{
				if(saveLoadSettings.currentSettingsData.planeColour == 0)
					saveLoadSettings.currentSettingsData.planeColour = 1;
				else if(saveLoadSettings.currentSettingsData.planeColour == 2)
					saveLoadSettings.currentSettingsData.planeColour = 0;
				else if(saveLoadSettings.currentSettingsData.planeColour == 3)
					saveLoadSettings.currentSettingsData.planeColour = 2;
				else if(saveLoadSettings.currentSettingsData.planeColour == 1)
					saveLoadSettings.currentSettingsData.planeColour = 3;
			}	
		}
		// Steps the staged antialiasing value down over 0 to 2 with wrap-around and relabels it;
		// nothing is stored until button 16.
		if(ButtonID == 28)
		{
			if(tempAA > 0)
				tempAA -= 1;
			else
				tempAA = 2;
			
			if(tempAA == 0)
				AAMesh.text = Translator.GetText("#NoneFrame");
			else if(tempAA == 1)
				AAMesh.text = Translator.GetText("#EveryOtherFrame");
			else if(tempAA == 2)
				AAMesh.text = Translator.GetText("#EveryFrame");	
		}
		if(ButtonID == 29)
		{
			if(tempAA < 2)
				tempAA += 1;
			else
				tempAA = 0;
			
			if(tempAA == 0)
				AAMesh.text = Translator.GetText("#NoneFrame");
			else if(tempAA == 1)
				AAMesh.text = Translator.GetText("#EveryOtherFrame");
			else if(tempAA == 2)
				AAMesh.text = Translator.GetText("#EveryFrame");
		}
		// Vsync steps over 0 to 3 with wrap-around: up from 3 gives 0, and down from 0 gives 3.
		if(ButtonID == 30)
		{
			if(tempVsync < 3)
				tempVsync += 1;
			else
				tempVsync = 0;
			print(tempVsync);
			if(tempVsync == 0)
				VSMesh.text = "None";
			else if(tempVsync == 1)
				VSMesh.text = "2X";
			else if(tempVsync == 2)
				VSMesh.text = "4X";
			else if(tempVsync == 3)
				VSMesh.text = "8X";
		}
		
		if(ButtonID == 31)
		{
			if(tempVsync > 0)
				tempVsync -= 1;
			else
				tempVsync = 3;
			
			if(tempVsync == 0)
				VSMesh.text = "None";
			else if(tempVsync == 1)
				VSMesh.text = "2X";
			else if(tempVsync == 2)
				VSMesh.text = "4X";
			else if(tempVsync == 3)
				VSMesh.text = "8X";
		}
		// The voice-over flag is written straight to currentSettingsData, unlike the staged video
		// values.
		if(ButtonID == 32)
		{
			saveLoadSettings.currentSettingsData.vOUsed = !saveLoadSettings.currentSettingsData.vOUsed;
			if(saveLoadSettings.currentSettingsData.vOUsed == true)
				voiceActingTick.gameObject.SetActive(true);
			else
				voiceActingTick.gameObject.SetActive(false);
		
		}
		if(ButtonID == 33)
		{
			BindingTest.DefaultControlls();
			BindingTest.UpdateInputs();
		}
		// Buttons 34 and 35 both toggle the mobile control mode between 0, shown with the touch
		// label, and 1, shown with the tilt label.
		if(ButtonID == 34)
		{
			if(saveLoadSettings.currentSettingsData.mobileControllMode == 0)
			{
				saveLoadSettings.currentSettingsData.mobileControllMode = 1;
       			 	mobileControllsIf.text = Translator.GetText("#TtiltContr");
			}
			else
			{
				saveLoadSettings.currentSettingsData.mobileControllMode = 0;
				mobileControllsIf.text = Translator.GetText("#TouchContr");
			}
		}
		if(ButtonID == 35)
		{
			if(saveLoadSettings.currentSettingsData.mobileControllMode == 0)
			{
				saveLoadSettings.currentSettingsData.mobileControllMode = 1;
       			 	mobileControllsIf.text = Translator.GetText("#TtiltContr");
			}
			else
			{
				saveLoadSettings.currentSettingsData.mobileControllMode = 0;
				mobileControllsIf.text = Translator.GetText("#TouchContr");
			}
		}
	}
	
	/// <summary>
	/// Immediate-mode panel for binding the action key; it reads Event.current and draws with GUI
	/// calls, which are valid only during OnGUI.
	/// </summary>
	public virtual void  KeyMenu (){
		GUI.Box(new Rect((Screen.width * .1f),(Screen.height * .1f)
			,(Screen.width * .8f)
			,(Screen.height * .8f))
			 ,"");//line
	
			
		 GUI.Box(new Rect((Screen.width * .3f),(Screen.height * .01f)
			,(Screen.width * .4f)
			,(Screen.height * .1f))
			 ,"Keys");//line
		print(new System.Func<string[]>(Input.GetJoystickNames));
		if(ListeningForKey == 1)
		{
			// While listening, the next key event stores its KeyCode name and the next mouse event
			// stores its button index as text, such as 0; either one ends listening.
			if(Event.current.isKey)
			{
				print(Event.current.keyCode);
				ListeningForKey = 0;
				ActionKey = Event.current.keyCode.ToString();
			}
			if(Event.current.isMouse)
			{
				print(Event.current.button);
				ListeningForKey = 0;
				ActionKey = Event.current.button.ToString();
			}
	
			
			GUI.Box(new Rect((Screen.width * .2f),(Screen.height * .2f)
			,(Screen.width * .2f)
			,(Screen.height * .1f))
			 ,"Action / Shoot");//line
			 
			GUI.Box(new Rect((Screen.width * .5f),(Screen.height * .2f)
			,(Screen.width * .2f)
			,(Screen.height * .1f))
			 ,"[HitKey]");//line
		}
		else
		{
			GUI.Box(new Rect((Screen.width * .5f),(Screen.height * .2f)
			,(Screen.width * .2f)
			,(Screen.height * .1f))
			 , ActionKey);//line
			 
			// Clicking the action button starts listening, and the prompt appears on the next GUI
			// pass.
			if(GUI.Button(new Rect((Screen.width * .2f),(Screen.height * .2f)
			,(Screen.width * .2f)
			,(Screen.height * .1f))
			 ,"Action / Shoot"))
			 ListeningForKey = 1;
		}
		
	}
	
	public virtual void  Main (){}
	
}
