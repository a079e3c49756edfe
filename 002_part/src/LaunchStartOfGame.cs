/*
 * Runs launch setup. It sets the settings folder and applies the saved resolution on PC. It then
 * sets the GlobalVars feature flags from the build type chosen in the inspector. Finally it loads
 * options, input bindings and the current language, in that order.
 */
using UnityEngine;

[System.Serializable()]
public class LaunchStartOfGame : MonoBehaviour
{
	public enum buildType{steamBuild, backerT1, backerT2, backerT3, BackerDebug, betaBuild};
	public buildType buildTypeSellected = new buildType();

	public virtual void Start()
	{
		saveLoadSettings.SetSaveFolder();

		if(GlobalVars.BuildDevice () == buildDevices.PC)
		{
			GlobalVars.SetResolution();
		}


		print (("LOading splash screen"));
		print(SystemInfo.deviceModel);



		// These three flags are cleared first, so each case below only turns on the ones it needs.
		// skipExtraMissions, ExtraMedal and ColorsAvaliable are set explicitly in every case
		// instead.
		GlobalVars.BetaBuild = false;
		GlobalVars.DebugMode = false;
		GlobalVars.showQuatetroLogo = false;

		switch (buildTypeSellected)
		{
		case buildType.steamBuild:
			GlobalVars.showQuatetroLogo = true;
			GlobalVars.skipExtraMissions = false;
			GlobalVars.ExtraMedal = false;
			// RestrictColorOptions uses this count: 2 allows colours 0 and 2, 3 adds colour 3, and
			// 4 allows 0 to 3.
			GlobalVars.ColorsAvaliable = 2;

			break;
		case buildType.backerT1:
			GlobalVars.skipExtraMissions = false;
			GlobalVars.ExtraMedal = false;
			GlobalVars.ColorsAvaliable = 2;

			break;
		case buildType.backerT2:
			GlobalVars.skipExtraMissions = false;
			GlobalVars.ExtraMedal = true;
			GlobalVars.ColorsAvaliable = 3;
			break;
		case buildType.backerT3:
			GlobalVars.skipExtraMissions = false;
			GlobalVars.ExtraMedal = true;
			GlobalVars.ColorsAvaliable = 4;
			break;
		case buildType.BackerDebug:
			GlobalVars.skipExtraMissions = false;
			GlobalVars.ExtraMedal = true;
			GlobalVars.ColorsAvaliable = 4;
			GlobalVars.DebugMode = true;
			break;
		case buildType.betaBuild:
			GlobalVars.skipExtraMissions = false;
			GlobalVars.ExtraMedal = true;
			GlobalVars.ColorsAvaliable = 2;

			GlobalVars.BetaBuild = true;
			break;
		}

		print (("LOading splash screen2"));
		// Runs after the flags are set, so settings are loaded with the build's colour count and
		// debug state already in place.
		GlobalVars.LoadOptions();
		print (("LOading splash screen3"));
		BindingTest.SetDefaultsorSettings();
		print (("LOading splash screen4"));
		Translator.GetCurrentLang();
		print (("LOading splash screen5"));

	}
}
