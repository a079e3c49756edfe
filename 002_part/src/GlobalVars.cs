/*
 * Holds game-wide static state and settings helpers. BuildDevice classifies the platform once and
 * caches the result, except in the Windows editor, where it returns the forced mode. LoadOptions,
 * SetResolution and RestrictColorOptions read and adjust saveLoadSettings.currentSettingsData.
 * Other helpers advance the saved mission index, build a new roster for a fresh save, and save the
 * settings together with the resolution index.
 */
using UnityEngine; 
using System.Collections.Generic;

[System.Serializable()]
public class GlobalVars : MonoBehaviour 
{
	public static bool skipExtraMissions = false;
	public static bool showQuatetroLogo = true;
	public static bool DebugMode = true;
	public static int ColorsAvaliable = 2;
	public static bool ExtraMedal =true;
	public static bool PlayerAllive = true;
	public static bool WinOrLose = true;
	public static bool testingMobile = true;
	public static List<string> buttonPressHistory = new List<string>();
	public static bool voiceOversOn = true;
	public static bool JustSaved = false;
	public static int MainMenuState = 0;
	public static int PlayerSellected = 0;
	public static bool steamOverlayVisible = false;
	public static int Resolution = 0;
	public static bool BetaBuild = false;

	/// <summary>
	/// BuildDevice returns this only in the Windows editor, so scenes can test other device
	/// layouts; ForcePlatform sets it.
	/// </summary>
	public static buildDevices forcedTestingMode = buildDevices.Mobile;
	/// <summary>
	/// Cache for BuildDevice outside the editor; it is valid only once deviceBeenCalculated is
	/// true.
	/// </summary>
	static buildDevices calculatedDevice = buildDevices.PC;
	static bool deviceBeenCalculated = false;



	//Difficulty Checks
	public static void CheckNewGameState()
	{
		print("Check");
		// A roster is built only for a new game whose save lists at least one available team name.
		if(SaveLoadData.IsNewGame() == true)
		{
			print("Check2");
			if (SaveLoadData.currentSaveData.AvaliableTeamNames.Count != 0) 
			{
				print("Check3");
				SquadronRec.CreateNewRoster();
			}
		}
	}

	/// <summary>
	/// Resets planeColour to 0 when the current tier does not allow it. A count of 2 allows 0 and
	/// 2, 3 adds 3, and 4 allows 0 to 3. Any other count only checks the range 0 to 3.
	/// </summary>
	public static void RestrictColorOptions()
	{
		if (ColorsAvaliable == 2)
		{
			if (saveLoadSettings.currentSettingsData.planeColour == 0 || saveLoadSettings.currentSettingsData.planeColour == 2)
			{
				
			}
			else
			{
				saveLoadSettings.currentSettingsData.planeColour = 0;
			}
		}
		else if (ColorsAvaliable == 3)
		{
			if (saveLoadSettings.currentSettingsData.planeColour == 0 || saveLoadSettings.currentSettingsData.planeColour == 2 || saveLoadSettings.currentSettingsData.planeColour == 3)
			{

			}
			else
			{
				saveLoadSettings.currentSettingsData.planeColour = 0;
			}
		}
		else if (ColorsAvaliable == 4)
		{
			if (saveLoadSettings.currentSettingsData.planeColour == 0 || saveLoadSettings.currentSettingsData.planeColour == 2 || saveLoadSettings.currentSettingsData.planeColour == 1 || saveLoadSettings.currentSettingsData.planeColour == 3)
			{
				
			}
			else
			{
				saveLoadSettings.currentSettingsData.planeColour = 0;
			}
		}
		else
		{
			if(saveLoadSettings.currentSettingsData.planeColour <0 || saveLoadSettings.currentSettingsData.planeColour >3)
			{
				saveLoadSettings.currentSettingsData.planeColour = 0;
			}
		}
	}

	static public void LoadProgress()
	{
	}

	static public void MissionComplete()
	{
		// Changes only the in-memory save data; nothing is written to disk here.
		SaveLoadData.currentSaveData.MissionUpto = SaveLoadData.currentSaveData.MissionUpto +1;

	}

	static public buildDevices BuildDevice()
	{
		// This check comes before the cache, so the editor always reflects the current
		// forcedTestingMode, even if it changes at runtime.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			return forcedTestingMode;
		}
		else
		{
			if(deviceBeenCalculated == false)
			{
				if(Application.platform == RuntimePlatform.WindowsPlayer 
					|| Application.platform == RuntimePlatform.WindowsEditor
					|| Application.platform == RuntimePlatform.OSXPlayer)
				{
					calculatedDevice = buildDevices.PC;
				}
				else
				{
					// A dpi of zero means the physical size is unknown, so the device counts as
					// Mobile. Otherwise the diagonal is sqrt((width/dpi)^2+(height/dpi)^2) inches,
					// and 6 or more counts as Tablet. For example, 1920x1080 at 400 dpi gives 4.8
					// and 2.7, about 5.5 inches, so Mobile.
					if(Screen.dpi == 0)
					{
						calculatedDevice = buildDevices.Mobile;
					}
					else if(Mathf.Sqrt(((Screen.currentResolution.width/Screen.dpi)*(Screen.currentResolution.width/Screen.dpi))+((Screen.currentResolution.height/Screen.dpi)*(Screen.currentResolution.height/Screen.dpi)))>=6)
					{
						calculatedDevice = buildDevices.Tablet;
					}
					else
					{
						calculatedDevice = buildDevices.Mobile;
					}
				}
				
				// This model-name match runs after the size test and overrides it with Tablet.
				if(SystemInfo.deviceModel.ToLower().Contains("shield"))
				{
					calculatedDevice = buildDevices.Tablet;
				}
				
				// Classification runs once per session, so later resolution changes do not
				// reclassify the device.
				deviceBeenCalculated = true;
			}
			
			return calculatedDevice;
		}
	}

	static public void MiniLoadOptions()
	{
		// Sets only the settings folder and applies no quality or device options.
		saveLoadSettings.SetSaveFolder ();
	}

	static public void LoadOptions()
	{
		print("LOAD");
		saveLoadSettings.SetSaveFolder ();
		// PC applies the saved shadow, vsync and anti-aliasing choices. Other devices get quality
		// level 0 with shadows and mouse input off.
		if(BuildDevice() == buildDevices.PC)
		{
			if(saveLoadSettings.currentSettingsData.shadows == true)
			{
				// Shadows use quality level 1 and no shadows level 0.
				QualitySettings.SetQualityLevel(1, true);
			}
			else
			{
				QualitySettings.SetQualityLevel(0, true);
				
			}
			
			// vSync values outside 0 to 2 leave the current vSyncCount unchanged.
			if(saveLoadSettings.currentSettingsData.vSync == 0)
			{
				QualitySettings.vSyncCount = 0;
			}
			else if(saveLoadSettings.currentSettingsData.vSync == 1)
			{
				QualitySettings.vSyncCount = 1;
			}
			else if(saveLoadSettings.currentSettingsData.vSync == 2)
			{
				QualitySettings.vSyncCount = 2;
			}
			
			// Indexes 0 to 3 map to 0, 2, 4 and 8 samples, so 2 gives 4x; other values keep the
			// current setting.
			if(saveLoadSettings.currentSettingsData.antiAlysing == 0)
			{
				QualitySettings.antiAliasing = 0;
			}
			else if(saveLoadSettings.currentSettingsData.antiAlysing == 1)
			{
				QualitySettings.antiAliasing = 2;
			}
			else if(saveLoadSettings.currentSettingsData.antiAlysing == 2)
			{
				QualitySettings.antiAliasing = 4;
			}
			else if(saveLoadSettings.currentSettingsData.antiAlysing == 3)
			{
				QualitySettings.antiAliasing = 8;
			}
			
			
			// Set again only if the level differs, as setting it puts back the level's own vsync
			// and anti-aliasing over the saved choices above.
			if(saveLoadSettings.currentSettingsData.shadows == true)
			{
				if(QualitySettings.GetQualityLevel() != 1) QualitySettings.SetQualityLevel(1, true);
			}
			else
			{
				if(QualitySettings.GetQualityLevel() != 0) QualitySettings.SetQualityLevel(0, true);
				
			}
		}
		else
		{
			QualitySettings.SetQualityLevel(0, true);
			saveLoadSettings.currentSettingsData.shadows = false;
			BindingTest.mouseMovementOn = false;
			BindingTest.iggnoreMouse = true;
		}
	}

	static public void SaveOptions()
	{
		// The settings go through saveLoadSettings, while the Resolution index is stored on its
		// own in PlayerPrefs under "Resolution".
		saveLoadSettings.Serialize();
		SaveManager.SaveItem ("Resolution", Resolution.ToString ());
	}

	/// <summary>
	/// Returns the screen's resolution list with the saved resolution swapped into index 0. If no
	/// entry matches, the last entry is swapped in instead, for example index 5 of 6.
	/// </summary>
	public static Resolution[] GetResolutions()
	{
		Resolution[] allResolutions =  Screen.resolutions;
		int ChosenPos = 999;
		// The loop does not stop early, so if several entries match, the last one wins.
		for(int i=0; i < allResolutions.Length;i++)
		{
			if (saveLoadSettings.currentSettingsData.resolution.x == allResolutions[i].width && saveLoadSettings.currentSettingsData.resolution.y == allResolutions[i].height)
			{
				ChosenPos = i;
			}
		}

		if (ChosenPos == 999)
		{
			ChosenPos = allResolutions.Length-1;
		}

		// Swapping rather than removing keeps every entry in the array.
		Resolution hold = allResolutions[ChosenPos];
		allResolutions[ChosenPos] = allResolutions[0];
		allResolutions[0] = hold;
		return allResolutions;
	}

	public static void SetResolution()
	{
		if(BuildDevice() != buildDevices.PC)
		{
			// Non-PC devices move to quality level 2 before the resolution is applied.
			QualitySettings.SetQualityLevel(2, true);
		}
		Resolution targRes = new Resolution();
		Resolution[] allResolutions =  Screen.resolutions;
		// An x of 0 means no resolution has been saved yet. The last listed resolution is then
		// taken, stored and serialized at once.
		if (saveLoadSettings.currentSettingsData.resolution.x == 0)
		{
			targRes = allResolutions[allResolutions.Length-1];
			saveLoadSettings.currentSettingsData.resolution.x = targRes.width;
			saveLoadSettings.currentSettingsData.resolution.y = targRes.height;
			saveLoadSettings.Serialize();
		}
		else
		{
			targRes.width = (int)saveLoadSettings.currentSettingsData.resolution.x;
			targRes.height = (int)saveLoadSettings.currentSettingsData.resolution.y;
		}

		// Resolution is pulled back to the last index only when it is greater than the list
		// length.
		if (Resolution > allResolutions.Length)
		{
			Resolution = allResolutions.Length-1 ;
		}

		// Returns without calling Screen.SetResolution when width, height and fullscreen mode
		// already match, which avoids a needless mode switch.
		if (targRes.height == Screen.currentResolution.height)
		{
			if (targRes.width == Screen.currentResolution.width && Screen.fullScreen == saveLoadSettings.currentSettingsData.fullScreen)
			{
				return;
			}
		}

		if (saveLoadSettings.currentSettingsData.fullScreen == true)
		{
			Screen.SetResolution(targRes.width, targRes.height,true);
		}
		else
		{
			Screen.SetResolution(targRes.width, targRes.height,false);
		}
	}
}
