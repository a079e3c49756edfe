/*
 * Static localisation layer. LoadIntoMemoryText fills a shared hashtable from the "Translations"
 * resource with the column for LanguageState. GetText then looks up keys, and the other methods
 * build keys from ranks, mission numbers, dates, target types and ending types. The language
 * choice is stored through saveLoadSettings as a three-letter code and also decides which scene
 * loads next. LanguageState must be set before LoadIntoMemoryText runs, and that must run before
 * any lookup, or GetText returns "MISSINGNO - " plus the key.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Translator : MonoBehaviour
{
	[NonSerialized]
	public static CurrentLanguage LanguageState = CurrentLanguage.English;

	[NonSerialized]
	public static System.Collections.Hashtable myHashtable = new System.Collections.Hashtable();

	[NonSerialized]
	public static bool SetLanguageInOptions;

	[NonSerialized]
	public static string[] TextArray;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Stores the chosen language's code in the settings and in LanguageState, saves the settings
	/// and reloads the text, without changing scene. A value outside the six handled languages
	/// changes neither field, but the save and the reload still run.
	/// </summary>
	public static void SetCurrentLangWithoutLoad(CurrentLanguage SellectedLang)
	{
		CurrentLanguage language = SellectedLang;
		if (language == CurrentLanguage.English)
		{
			saveLoadSettings.currentSettingsData.language = "Eng";
			LanguageState = CurrentLanguage.English;
		}
		else if (language == CurrentLanguage.French)
		{
			saveLoadSettings.currentSettingsData.language = "Fra";
			LanguageState = CurrentLanguage.French;
		}
		else if (language == CurrentLanguage.Italian)
		{
			saveLoadSettings.currentSettingsData.language = "Iti";
			LanguageState = CurrentLanguage.Italian;
		}
		else if (language == CurrentLanguage.German)
		{
			saveLoadSettings.currentSettingsData.language = "Ger";
			LanguageState = CurrentLanguage.German;
		}
		else if (language == CurrentLanguage.Russian)
		{
			saveLoadSettings.currentSettingsData.language = "Rus";
			LanguageState = CurrentLanguage.Russian;
		}
		else if (language == CurrentLanguage.Spanish)
		{
			saveLoadSettings.currentSettingsData.language = "Spa";
			LanguageState = CurrentLanguage.Spanish;
		}
		// Saving comes before reloading, so the stored code matches the text now in memory.
		saveLoadSettings.Serialize();
		LoadIntoMemoryText();
	}

	/// <summary>
	/// Does the same as SetCurrentLangWithoutLoad, then loads a scene. The options menu loads if
	/// SetLanguageInOptions was set; otherwise the splash screens load.
	/// </summary>
	public static void SetCurrentLang(CurrentLanguage SellectedLang)
	{
		bool isTrue = true;
		CurrentLanguage language = SellectedLang;
		if (language == CurrentLanguage.English)
		{
			saveLoadSettings.currentSettingsData.language = "Eng";
			LanguageState = CurrentLanguage.English;
		}
		else if (language == CurrentLanguage.French)
		{
			saveLoadSettings.currentSettingsData.language = "Fra";
			LanguageState = CurrentLanguage.French;
		}
		else if (language == CurrentLanguage.Italian)
		{
			saveLoadSettings.currentSettingsData.language = "Iti";
			LanguageState = CurrentLanguage.Italian;
		}
		else if (language == CurrentLanguage.German)
		{
			saveLoadSettings.currentSettingsData.language = "Ger";
			LanguageState = CurrentLanguage.German;
		}
		else if (language == CurrentLanguage.Russian)
		{
			saveLoadSettings.currentSettingsData.language = "Rus";
			LanguageState = CurrentLanguage.Russian;
		}
		else if (language == CurrentLanguage.Spanish)
		{
			saveLoadSettings.currentSettingsData.language = "Spa";
			LanguageState = CurrentLanguage.Spanish;
		}
		saveLoadSettings.Serialize();
		// The flag is cleared before the scene loads, so a later call returns to the splash
		// screens unless the flag is set again.
		if (SetLanguageInOptions == isTrue)
		{
			SetLanguageInOptions = false;
			LoadIntoMemoryText();
			Application.LoadLevel("OptionsMenu");
			return;
		}
		LoadIntoMemoryText();
		Application.LoadLevel("SplashScreens");
	}

	/// <summary>
	/// Turns the stored language code back into LanguageState, loads its text and goes to the
	/// splash screens. The codes compared here must match the ones the setters write.
	/// </summary>
	public static void GetCurrentLang()
	{
		if (saveLoadSettings.currentSettingsData.language == "Eng")
		{
			LanguageState = CurrentLanguage.English;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens");
		}
		else if (saveLoadSettings.currentSettingsData.language == "Fra")
		{
			LanguageState = CurrentLanguage.French;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens");
		}
		else if (saveLoadSettings.currentSettingsData.language == "Iti")
		{
			LanguageState = CurrentLanguage.Italian;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens");
		}
		else if (saveLoadSettings.currentSettingsData.language == "Ger")
		{
			LanguageState = CurrentLanguage.German;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens");
		}
		else if (saveLoadSettings.currentSettingsData.language == "Rus")
		{
			LanguageState = CurrentLanguage.Russian;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens");
		}
		else if (saveLoadSettings.currentSettingsData.language == "Spa")
		{
			LanguageState = CurrentLanguage.Spanish;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens");
		}
		else
		{
			// An unknown or empty code loads English text and sends the player to the language
			// chooser instead of the splash screens.
			LanguageState = CurrentLanguage.English;
			LoadIntoMemoryText();
			if (GlobalVars.BuildDevice() == buildDevices.Mobile)
			{
				// On mobile, the chooser is reached through the mobile menu scene, which is told
				// which menu to show.
				MobileMenuManager.loadMenu = "Language";
				Application.LoadLevel("Mobile Menu");
			}
			else
			{
				Application.LoadLevel("Language");
			}
		}
	}

	/// <summary>
	/// Missions below 44 map to the first base, 44 to 172 to the second, and 173 upward to the
	/// third. For example, 43 gives "Luxeuil" and 173 gives "Rheims".
	/// </summary>
	public static string GetMissionBase(int MissionNbr)
	{
		return (MissionNbr < 44) ? "Luxeuil" : ((MissionNbr < 173) ? "Amiens" : "Rheims");
	}

	/// <summary>
	/// Builds a key from the skill type (0 to 3) and a level from 1 to 8. For example, type 0 with
	/// level 3 reads "#FlyingSkill3". Another skill type returns null, and a level outside 1 to 8
	/// returns the literal "OUR".
	/// </summary>
	public static string GetSkillRankName(int SkillType, int Value)
	{
		return (Value <= 8 && Value >= 1) ? ((SkillType == 0) ? GetText(RuntimeServices.op_Addition("#FlyingSkill", Value.ToString())) : ((SkillType == 1) ? GetText(RuntimeServices.op_Addition("#StaminaSkill", Value.ToString())) : ((SkillType == 2) ? GetText(RuntimeServices.op_Addition("#MechSkill", Value.ToString())) : ((SkillType == 3) ? GetText(RuntimeServices.op_Addition("#ShootingSkill", Value.ToString())) : null)))) : "OUR";
	}

	/// <summary>
	/// Reads the date texts of the current mission and the next one, which are "day/month/year"
	/// strings, and lists every day from the first to the second inclusive. It returns one of those
	/// days at random, formatted by ReturnFormatedDate.
	/// </summary>
	public static string GetRandomDate()
	{
		string[] startDate = GetText(RuntimeServices.op_Addition("Dat", SaveLoadData.currentSaveData.MissionUpto.ToString())).Split('/');
		string startDay = startDate[0];
		string startMonth = startDate[1];
		string[] endDate = GetText(RuntimeServices.op_Addition("Dat", (SaveLoadData.currentSaveData.MissionUpto + 1).ToString())).Split('/');
		string endDay = endDate[0];
		string endMonth = endDate[1];
		UnityScript.Lang.Array dates = new UnityScript.Lang.Array();
		// Within the same month, the day range is simply start day through end day.
		if (startMonth == endMonth)
		{
			int firstDay = int.Parse(startDay);
			int lastDay = int.Parse(endDay);
			MonoBehaviour.print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(startMonth, "|"), endMonth));
			for (int i = firstDay; i <= lastDay; i++)
			{
				dates.Push(ReturnFormatedDate(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(i.ToString(), "/"), startMonth), "/"), startDate[2])));
			}
		}
		if (startMonth != endMonth)
		{
			int firstDay = int.Parse(startDay);
			int daysInMonth = 0;
			// Across a month boundary, the start month's length comes from this fixed table, with
			// February at 28 days. The month must be written unpadded, from "1" to "12".
			if (startMonth == "1")
			{
				daysInMonth = 31;
			}
			if (startMonth == "2")
			{
				daysInMonth = 28;
			}
			if (startMonth == "3")
			{
				daysInMonth = 31;
			}
			if (startMonth == "4")
			{
				daysInMonth = 30;
			}
			if (startMonth == "5")
			{
				daysInMonth = 31;
			}
			if (startMonth == "6")
			{
				daysInMonth = 30;
			}
			if (startMonth == "7")
			{
				daysInMonth = 31;
			}
			if (startMonth == "8")
			{
				daysInMonth = 31;
			}
			if (startMonth == "9")
			{
				daysInMonth = 30;
			}
			if (startMonth == "10")
			{
				daysInMonth = 31;
			}
			if (startMonth == "11")
			{
				daysInMonth = 30;
			}
			if (startMonth == "12")
			{
				daysInMonth = 31;
			}
			// Example: start day 29 in a 30-day month and end day 2 of the next gives days 29, 30,
			// 1 and 2. The days after the boundary take the end date's year.
			for (int j = firstDay; j <= daysInMonth; j++)
			{
				dates.Push(ReturnFormatedDate(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(j.ToString(), "/"), startMonth), "/"), startDate[2])));
			}
			int lastDay = int.Parse(endDay);
			for (int k = 1; k <= lastDay; k++)
			{
				dates.Push(ReturnFormatedDate(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(k.ToString(), "/"), endMonth), "/"), endDate[2])));
			}
		}
		// Integer Random.Range excludes its upper bound, so the index always falls within the
		// list.
		return (string)dates[UnityEngine.Random.Range(0, dates.length)];
	}

	public static string GetDate(int MissionNo)
	{
		return ReturnFormatedDate(GetText(RuntimeServices.op_Addition("Dat", MissionNo.ToString())));
	}

	/// <summary>
	/// Turns "day/month/year" into "day MonthName year", with the month name looked up through
	/// GetText. int.Parse throws if the day is not a number. A month outside "1" to "12" leaves the
	/// name empty.
	/// </summary>
	public static string ReturnFormatedDate(string UnformatedText)
	{
		string[] dateParts = UnformatedText.Split('/');
		string day = string.Empty;
		string monthName = string.Empty;
		day = ((int.Parse(dateParts[0]) <= 9) ? dateParts[0].ToString() : dateParts[0].ToString());
		if (dateParts[1] == "1")
		{
			monthName = GetText("#January");
		}
		if (dateParts[1] == "2")
		{
			monthName = GetText("#February");
		}
		if (dateParts[1] == "3")
		{
			monthName = GetText("#March");
		}
		if (dateParts[1] == "4")
		{
			monthName = GetText("#April");
		}
		if (dateParts[1] == "5")
		{
			monthName = GetText("#May");
		}
		if (dateParts[1] == "6")
		{
			monthName = GetText("#June");
		}
		if (dateParts[1] == "7")
		{
			monthName = GetText("#July");
		}
		if (dateParts[1] == "8")
		{
			monthName = GetText("#August");
		}
		if (dateParts[1] == "9")
		{
			monthName = GetText("#September");
		}
		if (dateParts[1] == "10")
		{
			monthName = GetText("#October");
		}
		if (dateParts[1] == "11")
		{
			monthName = GetText("#November");
		}
		if (dateParts[1] == "12")
		{
			monthName = GetText("#December");
		}
		return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(day, " "), monthName), " "), dateParts[2]);
	}

	/// <summary>
	/// Maps "0" and "1" to the two junior rank names. Any other input returns the literal "Null".
	/// </summary>
	public static string Translate(string TranslationItem)
	{
		return (TranslationItem == "0") ? GetText("#SecLuit") : ((TranslationItem == "1") ? GetText("#Luit") : "Null");
	}

	/// <summary>
	/// Maps a target type name to its display text, with several aliases sharing one key. An
	/// unlisted type returns null.
	/// </summary>
	public static string GetStrafeTarg(string RequestedTarg)
	{
		return (RequestedTarg == "INFANTRY") ? GetText("#Infantry")
			: (RequestedTarg == "TRUCK") ? GetText("#Truck")
			: (RequestedTarg == "TRUCK_MEDIC" || RequestedTarg == "MEDIC_TRUCK") ? GetText("#TruckMedic")
			: (RequestedTarg == "TRUCK_ARTILLERY") ? GetText("#TruckArt")
			: (RequestedTarg == "TRAIN") ? GetText("#TRAIN")
			: (RequestedTarg == "TRAIN_ARTILLERY") ? GetText("#TRAINArt")
			: (RequestedTarg == "TRAIN_CARRAGE") ? GetText("#TRAINCar")
			: (RequestedTarg == "BUILDING") ? GetText("#Tent")
			: (RequestedTarg == "BUILDING_MEDIC" || RequestedTarg == "MEDIC_BUILDING") ? GetText("MEDIC_BUILDING")
			: (RequestedTarg == "FODDER") ? GetText("#Supplies")
			: (RequestedTarg == "SHIP" || RequestedTarg == "BATTLE_SHIP") ? GetText("#Supplies")
			: (RequestedTarg == "SUBMARINE") ? GetText("#BombTarg22")
			: (RequestedTarg == "ARTILLERY" || RequestedTarg == "AA_TURRET") ? GetText("#Artillary")
			: (RequestedTarg == "BOMBING_AIRCRAFT" || RequestedTarg == "STATIC_PLANE" || RequestedTarg == "DYNAMIC_PLANE" || RequestedTarg == "AIR_ATTACKERS") ? GetText("#BOMBING_AIRCRAFT")
			: null;
	}

	/// <summary>
	/// Rank by value: below 13 gives #SecLuit, 13 to 27 gives #Luit, 28 to 33 gives #Capt, 34 to 66
	/// gives #Maj, and 67 or more gives #Leui. For example, 40 gives #Maj.
	/// </summary>
	public static string TranslateRank(int ValueIn)
	{
		return (ValueIn < 13) ? GetText("#SecLuit") : ((ValueIn < 28) ? GetText("#Luit") : ((ValueIn < 34) ? GetText("#Capt") : ((ValueIn >= 67) ? GetText("#Leui") : GetText("#Maj"))));
	}

	/// <summary>
	/// Only the codes 0, 1, 2 and 11 have texts. Any other code returns the literal "Null".
	/// </summary>
	public static string PersonState(int StateReq)
	{
		return (StateReq == 0) ? GetText("#Ok") : ((StateReq == 1) ? GetText("#KIA") : ((StateReq == 2) ? GetText("#Ditch") : ((StateReq == 11) ? GetText("#SDown") : "Null")));
	}

	/// <summary>
	/// Briefing text for the current mission's main objective. A strafing mission (its line starts
	/// with '2') names its primary target, which the briefing has just read from the level's
	/// StrafingInfo file; any other mission reads "Obj" plus the mission number.
	/// </summary>
	public static string GetCurrentObjective()
	{
		if (Diary.CurrentMissionStuff[0] == '2')
		{
			return ScoreCalcStrafing.GetPrimary();
		}
		return GetText("Obj" + Diary.CurrentMissionID);
	}

	/// <summary>
	/// Like GetCurrentObjective for the secondary objectives: a strafing mission lists its secondary
	/// targets, one a line; any other mission reads "Sub" plus the mission number.
	/// </summary>
	public static string GetCurrentSubObjective()
	{
		if (Diary.CurrentMissionStuff[0] == '2')
		{
			return ScoreCalcStrafing.GetSecondryNames();
		}
		return GetText("Sub" + Diary.CurrentMissionID);
	}

	/// <summary>
	/// The wingmen flying this mission with the player, rank and name, one a line; empty when the
	/// player flies alone.
	/// </summary>
	public static string GetMembersJoining()
	{
		string members = string.Empty;
		for (int i = 0; i < Diary.HowManyAllyPilots(); i++)
		{
			// Ally entries are numeric strings. int.Parse throws if an entry does not parse.
			int pilot = int.Parse(Diary.GetAllyFromPossInList(i));
			members = members + SquadronRec.GenerateSpecificRank(pilot) + " " + SquadronRec.GetSpecificName(pilot) + "\n";
		}
		return members;
	}

	/// <summary>
	/// A missing key yields a visible "MISSINGNO - key" string, not null, so gaps show up on
	/// screen.
	/// </summary>
	public static string GetText(string HashFind)
	{
		string translation = myHashtable[HashFind] as string;
		return (translation != null) ? translation : RuntimeServices.op_Addition("MISSINGNO - ", HashFind);
	}

	/// <summary>
	/// Parses the resource one line at a time. Each line must hold exactly seven '|'-separated
	/// fields: a key followed by six language columns.
	/// </summary>
	public static void LoadIntoMemoryText()
	{
		TextAsset textAsset = (TextAsset)Resources.Load("Translations");
		string fileText = textAsset.text;
		string[] lines = fileText.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string[] fields = lines[i].Split('|');
			if (fields.Length == 7)
			{
				if (fields[0] != string.Empty)
				{
					// The column index is the enum value plus one, so every CurrentLanguage value
					// used must lie between 0 and 5. A repeated key keeps the text from its last
					// line.
					myHashtable[fields[0]] = fields[(int)LanguageState + 1];
				}
			}
			else
			{
				// Lines with the wrong field count, including blank lines, are logged with their
				// index and skipped.
				MonoBehaviour.print("ERROR AT " + i + " - " + fields.Length);
			}
		}
	}

	/// <summary>
	/// Picks the ending text for an ending type. Some types choose a random numbered variant.
	/// Unlisted types return "ERROR".
	/// </summary>
	public static string GetMissionEnding(EndingTypes EndingType)
	{
		int variant = 0;
		string result;
		if (EndingType == EndingTypes.DogLostNoneWin)
		{
			// The variant is 0 to 10, so the keys run from "#DogUnconVic0" to "#DogUnconVic10".
			variant = UnityEngine.Random.Range(0, 11);
			result = GetText(RuntimeServices.op_Addition("#DogUnconVic", variant.ToString()));
		}
		else if (EndingType == EndingTypes.DogAllWingmenDead)
		{
			variant = UnityEngine.Random.Range(0, 4);
			result = GetText(RuntimeServices.op_Addition("#DogVicLosses", variant.ToString()));
		}
		else if (EndingType == EndingTypes.DogShotNoneWin)
		{
			result = GetText("#DogVicLosses0");
		}
		else if (EndingType == EndingTypes.DogFailure)
		{
			result = GetText("#DogFaill");
		}
		else if (EndingType == EndingTypes.DogKilledAlly)
		{
			// The variant is 0 or 1.
			variant = UnityEngine.Random.Range(0, 2);
			result = GetText(RuntimeServices.op_Addition("#DogRepp", variant.ToString()));
		}
		else if (EndingType == EndingTypes.DogShotDown)
		{
			result = GetText("#DogShotDown");
		}
		else if (EndingType == EndingTypes.DogDitch)
		{
			variant = UnityEngine.Random.Range(0, 2);
			result = GetText(RuntimeServices.op_Addition("#DogDitch", variant.ToString()));
		}
		else
		{
			result = ((EndingType == EndingTypes.StrafeVic) ? GetText("#StrafeVic") : ((EndingType == EndingTypes.StrafeVicHD) ? GetText("#StrafeVicHD") : ((EndingType == EndingTypes.StrafeFail) ? GetText("#StrafeFail") : ((EndingType == EndingTypes.StrafeShotDown) ? GetText("#StrafeShotDown") : ((EndingType == EndingTypes.BombVic) ? GetText("#BombVic") : ((EndingType == EndingTypes.BombFail) ? GetText("#BombFail") : ((EndingType != EndingTypes.BombShot) ? "ERROR" : GetText("#BombShot"))))))));
		}
		return result;
	}

	/// <summary>
	/// Chooses an end-of-mission message by condition code from 1 to 7. Any other code returns
	/// "Null".
	/// </summary>
	public static string GetRandomMissionEndMsg(int EndConditions)
	{
		int variant = 0;
		MonoBehaviour.print(EndConditions);
		string result;
		if (EndConditions == 1)
		{
			// These lookups go straight to the hashtable, so a missing key returns null, where
			// GetText would return the MISSINGNO text.
			result = (myHashtable["#GunJam"] as string);
		}
		else if (EndConditions == 2)
		{
			variant = UnityEngine.Random.Range(0, 3);
			if (variant == 0)
			{
				result = (myHashtable["#Death01"] as string);
			}
			else if (variant == 1)
			{
				result = (myHashtable["#Death02"] as string);
			}
			else if (variant == 2)
			{
				result = (myHashtable["#Death03"] as string);
			}
			else if (variant == 3)
			{
				result = (myHashtable["#Death04"] as string);
			}
			else
			{
				result = "Null";
			}
		}
		else if (EndConditions == 3)
		{
			variant = UnityEngine.Random.Range(0, 2);
			if (variant == 0)
			{
				result = (myHashtable["#Ditch01"] as string);
			}
			else if (variant == 1)
			{
				result = (myHashtable["#Ditch02"] as string);
			}
			else if (variant == 2)
			{
				result = (myHashtable["#Ditch03"] as string);
			}
			else
			{
				result = "Null";
			}
		}
		else if (EndConditions == 4)
		{
			result = (myHashtable["#MissionFail"] as string);
		}
		else if (EndConditions == 5)
		{
			result = (myHashtable["#DogfightVictoryWithLosses"] as string);
		}
		else if (EndConditions == 6)
		{
			result = (myHashtable["#DogfightVictoryWithoutLosses"] as string);
		}
		else if (EndConditions == 7)
		{
			MonoBehaviour.print(myHashtable["#WasShotDown"] as string);
			result = (myHashtable["#WasShotDown"] as string);
		}
		else
		{
			result = "Null";
		}
		return result;
	}
}
