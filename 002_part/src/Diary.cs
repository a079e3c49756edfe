using UnityEngine;

[System.Serializable]
public class Diary : MonoBehaviour
{
    [System.NonSerialized]
    public static string CurrentMissionStuff;

    [System.NonSerialized]
    public static int CurrentMissionID;

    [System.NonSerialized]
    public static string PilotsInMission = "";

    [System.NonSerialized]
    public static UnityScript.Lang.Array SellectedPilots = new UnityScript.Lang.Array();

	// loads the mission line for missionNo from "Missions", the way GetDogfightInfo reads it, into
	// both classes, so the diary, the briefing and the level all see the same mission; a dogfight
	// (type 0) also picks its wingmen
	public static void LoadMissionEntry(int missionNo)
	{
		GetDogfightInfo.LoadLevelDetails(missionNo);
		CurrentMissionStuff = GetDogfightInfo.CurrentMissionStuff;
		CurrentMissionID = missionNo;

		if(GetMissionType() == 0)
			AssignMissionTeam();
		else
			PilotsInMission = "";
	}

	// formats the entire text window for diary page
	public static string FormatedDiaryText()
	{
		// date, blank line, brief then letter form
		return GetMissionDate() + "\n \n" + Translator.GetText("Dir" + CurrentMissionID);
	}

	//different types based on objectives
	public static string GetMissionTypeString()
	{
		return "Dog";  // normal dog mission
	}

	// generates the number of and who is going on the mission
	public static void AssignMissionTeam()
	{
		SellectedPilots.clear();
		// the third character of the mission string is the squad size as a single digit, so at
		// most 9 allies; a non-digit there throws
		int currentSquadSize = int.Parse(CurrentMissionStuff[2].ToString());
	
		// each pick must be a pilot not already chosen, so the squad size must not exceed the
		// roster count or the inner loop never ends
		while(currentSquadSize > 0)
		{
			int genPilots = Random.Range(0, SquadronRec.HowManyRoster());
			while (CompareArray(genPilots) == false)
			{
				genPilots = Random.Range(0, SquadronRec.HowManyRoster());
			}
			SellectedPilots.push(genPilots); //push in the ID of the pilot
			currentSquadSize--;
		}
   		// rebuilds the ally list as roster IDs joined by '|', e.g. picks 4, 1, 7 give "4|1|7"; no
   		// squad gives ""
   		PilotsInMission = "";
   		for(int i =0; i < SellectedPilots.length; i++)
   		{
   			PilotsInMission = PilotsInMission + SellectedPilots[i];
   			if(i < SellectedPilots.length - 1)
   				PilotsInMission = PilotsInMission + "|";
   		}
	}

	// checks the pilot ID has not already been selected for the mission
	public static bool CompareArray(int NewVar)
	{
		bool UniqueVar = true;
		for(int i = 0; i < SellectedPilots.length; i++)
		{
		    // Equals compares the boxed int stored in the array with the new ID by value
		    if(Equals(SellectedPilots[i], NewVar))
			{
				UniqueVar = false;
				return UniqueVar;
			}
		}
		return UniqueVar;
	}

	public static string GetMissionDate()
	{
		return Translator.GetDate(SaveLoadData.currentSaveData.MissionUpto);
	}

	public static string GetMissionIntroText()
	{
		return Translator.GetText("Int" + CurrentMissionID);
	}

	// returns the ranks of the pilots
	public static string GetListORanks()
	{
		// Split on "" yields one empty entry, so the empty check below must come before any
		// int.Parse of the entries
		string[] DesectedPosPilots = PilotsInMission.Split('|');

		string RanksString = (CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + "\n");

		if(PilotsInMission == "")
			return RanksString;

		for(int i = 0; i < DesectedPosPilots.Length; i++)
		{
			int s = int.Parse(DesectedPosPilots[i]);
			RanksString = RanksString + SquadronRec.GenerateSpecificRank(s)  + "\n";
		}
		return RanksString;
	}

	//same as above but for names
	public static string GetListONames()
	{
		string[] DesectedPosPilots = PilotsInMission.Split('|');
		string NamesString = (CharRec.RequestSpecificName(GlobalVars.PlayerSellected) + "\n");

		if(PilotsInMission == "")
			return NamesString;

		for(int i = 0; i < DesectedPosPilots.Length; i ++)
		{
			int s = int.Parse(DesectedPosPilots[i]);
			NamesString = NamesString + SquadronRec.GetSpecificName(s) + "\n" ;
		}
		return NamesString;
	}

	//same for both names and list and putting them together in the diary format
	public static string GetMissionRosterDiaryFormat()
	{
		string[] DesectedPosPilots = PilotsInMission.Split('|');
		string PilotsString = (CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + "   " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected) + "\n");
		if(PilotsInMission == "")
			return PilotsString;
		for(int i = 0; i < DesectedPosPilots.Length; i++)
		{
			int s = int.Parse(DesectedPosPilots[i]);
			PilotsString = PilotsString + (SquadronRec.GenerateSpecificRank(s) + "   " + SquadronRec.GetSpecificName(s) + "\n");
		}
		return PilotsString;
	}

	// gets the objectives for the level
	public static string GetObjectives()
	{
		// the second character of the mission string is the objective code
		return CurrentMissionStuff[1].ToString();
	}

	//returns ally list string: 2|3|4 type
	public static string GetAllyPilotsList()
	{
		return PilotsInMission;
	}

	//returns the num from string list as above of AllyPilotsList
	public static string GetAllyFromPossInList(int AllyNeed)
	{
		string[] DesectedPosPilots = PilotsInMission.Split('|');
		// AllyNeed is a position in the ally list, not a pilot ID; out of range throws
		return DesectedPosPilots[AllyNeed];
	}

	// returns the pilot based on request from 0-2
	public static string GetPilotName(int AllyNeeded)
	{
		return SquadronRec.GetSpecificName(int.Parse(GetAllyFromPossInList(AllyNeeded)));
	}

	// gets the position of the pilot ID in the mission pilot list
	public static int AllyPilotPlaceFromID(int AllyID)
	{		
		string[] DesectedPosPilots = PilotsInMission.Split('|');
		for(int i=0; i < DesectedPosPilots.Length; i++)
		{
			if(DesectedPosPilots[i] == AllyID.ToString())
			{
				return i;
			}
		}
		// an ID not in the list also returns 0, which is the same as the first ally's position
		return 0;
	}

	// returns the number of allied pilots in the mission
	public static int HowManyAllyPilots()
	{
		string[] DesectedPosPilots = PilotsInMission.Split('|');
		if(PilotsInMission == "")
		{
			return 0;
		}
		// an empty list still splits into one entry, hence the separate check returning 0
		return DesectedPosPilots.Length;
	}

	// gets the mission types
	public static int GetMissionType()
	{
		// the first character of the mission string selects type 0, 1 or 2; any other character
		// counts as 0
		if(CurrentMissionStuff[0] == '0')
		{
			return 0;
		}
		else if(CurrentMissionStuff[0] == '1')
		{
			return 1;
		}
		else if(CurrentMissionStuff[0] == '2')
		{
			return 2;
		}
		return 0;
	}
}
