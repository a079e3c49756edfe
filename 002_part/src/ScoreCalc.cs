using UnityEngine;

[System.Serializable]
public partial class ScoreCalc : MonoBehaviour
{
	//pilot
	[System.NonSerialized]
	public static int PlayerKills01;
	
	[System.NonSerialized]
	public static int PlayerKills02;
	
	[System.NonSerialized]
	public static int PlayerKills03;
	
	[System.NonSerialized]
	public static int PlayerKills04;

	[System.NonSerialized]
	public static int Playerrepromands;
	
	[System.NonSerialized]
	public static int PlayerState;
	
	[System.NonSerialized]
	public static string LevelConclusionText;

	// AA|BB|DD|FF
	[System.NonSerialized]
	public static string AllyKills = "";

	// AA|BB|DD|FF
	[System.NonSerialized]
	public static string AllyStates = "";

	//if player got shot down ever extras
	[System.NonSerialized]
	public static bool Ditched;
	
	[System.NonSerialized]
	public static bool ShotDown;

	//setup the match stats for the start of the mission
	public static void SetupMatch(int MatchType)
	{
		// resetting player values
		LvlEnd.Repromanded = false;
		PlayerKills01 = 0;
		PlayerKills02 = 0;
		PlayerKills03 = 0;
		PlayerKills04 = 0;
		Playerrepromands = 0;
		PlayerState = 0;

		// resetting ally values
		AllyKills = "";
		AllyStates = "";
		
		// one "0" per ally, e.g. 3 allies give "0|0|0" for both kills and states, so positions
		// line up with the Diary ally list
		for(int i = 0; i < Diary.HowManyAllyPilots(); i ++)
		{
			AllyKills = AllyKills + "0";
			AllyStates = AllyStates + "0";
			
			if(i < Diary.HowManyAllyPilots() -1)
			{
				AllyKills = AllyKills + "|";
				AllyStates = AllyStates + "|";
			}
		}

		CalculateConclusionText();
	}

	//ally kill has been triggered
	public static void KilledEnemy(int AllyEffected)
	{
		// AllyEffected is a pilot ID; it is turned into its position in the Diary list, and an
		// unknown ID lands on position 0
		int AllyPilotPlace = Diary.AllyPilotPlaceFromID(AllyEffected);
		
		string[] OurAllyKills = AllyKills.Split('|');
		
		// the kill counts are kept as text, e.g. "2|0|1" with a kill at position 1 becomes "2|1|1"
		int newKillValue = int.Parse(OurAllyKills[AllyPilotPlace]);
		newKillValue = newKillValue + 1;
		OurAllyKills[AllyPilotPlace] = newKillValue.ToString();
   		
   		string finalString = "";
   		for(int i = 0; i < OurAllyKills.Length; i++)
   		{
   			finalString = finalString + OurAllyKills[i].ToString();
   			if(i < OurAllyKills.Length - 1)
   				finalString = finalString + "|";
   		}
   		
   		AllyKills = finalString;
	}

	//ally specific kill called
	public static void AllyShotDown(int AllyEffected)
	{
		int AllyPilotPlace = Diary.AllyPilotPlaceFromID(AllyEffected);
		
		string[] OurAllyStates = AllyStates.Split('|');
		
		// marks the ally at that position as "KIA"; only this value counts as dead elsewhere
		OurAllyStates[AllyPilotPlace] = "KIA";
   		
   		string finalString = "";
   		for(int i = 0; i < OurAllyStates.Length; i++)
   		{
   			finalString = finalString + OurAllyStates[i].ToString();
   			if(i < OurAllyStates.Length - 1)
   				finalString = finalString + "|";
   		}
   		
   		AllyStates = finalString;
   	}

	//player kill called for specific class of plane
	public static void PlayerKill(int KillType)
	{
		if(KillType == 1)
		{
			print("Player  Killed  Plane Type 1");
			PlayerKills01 = PlayerKills01 + 1;
		}
		if(KillType == 2)
		{
			print("Player  Killed  Plane Type 2");
			PlayerKills02 = PlayerKills02 + 1;
		}
		if(KillType == 3)
		{
			print("Player  Killed  Plane Type 3");
			PlayerKills03 = PlayerKills03 + 1;
		}
		if(KillType == 4)
		{
			print("Player  Killed  Plane Type 4");
			PlayerKills04 = PlayerKills04 + 1;
		}
	}

	// player has been repromanded (shot down medic)
	public static void PlayerRepp()
	{
		Playerrepromands = Playerrepromands + 1;
		LvlEnd.Repromanded = true;
		print("REPROMANDD++");
	}

	// player shot down and so are x from the number of incoming enemys
	public static void PlayerKilled(int EnemyCount)
	{
		// only run if tut is off
		print("PLAYER KILLED MSG¬!!");
		// tutorial missions skip the fallout of the player's loss
		if(!DogfightController.TutorialMission)
		{
			PlayerState = 1;
			string[] arrayOlivers = SurvivingAllies().Split('|');
			
			// get kills
			int HowmanyAliveAlliesOs = 0;
	
			for(int i = 0; i < arrayOlivers.Length; i ++)
			{
				// checks entry 0, so with no survivors the split list is one empty entry and
				// nothing is parsed
				if(arrayOlivers[0] != "")
					HowmanyAliveAlliesOs = HowmanyAliveAlliesOs + int.Parse(SquadronRec.GetSpecificKills(int.Parse(arrayOlivers[i])));
			}
	
			for(int i = 0; i < EnemyCount; i ++)
			{
				// random roll of the surviving allies against the incoming enemies
				if(Random.Range(0, arrayOlivers.Length * 5) > Random.Range(0, EnemyCount * 10))
				{
					if(SurvivingAllies() != "")
						KilledEnemy(int.Parse(arrayOlivers[Random.Range(0, arrayOlivers.Length)]));
				}
				else
				{
					if(SurvivingAllies() != "")
					{
						AllyShotDown(int.Parse(arrayOlivers[Random.Range(0, arrayOlivers.Length)]));
						
						// new list of allies
						arrayOlivers = SurvivingAllies().Split('|');
					}
				}
			}
		}
	}

	//generates list of survivors
	public static string SurvivingAllies()
	{
		// string 1
		string[] arrayAllyStates = AllyStates.Split('|');
		// string 2
		string[] arrayAllyLive = Diary.GetAllyPilotsList().Split('|');

		string LiveArray = "";
		for(int i = 0; i < arrayAllyStates.Length; i ++)
		{
			if(arrayAllyStates[i] != "KIA")
			{
				if(LiveArray != "")
					LiveArray = LiveArray + "|";
				// positions in AllyStates are assumed to match those in the Diary ally list
				LiveArray = LiveArray + arrayAllyLive[i];
			}
		}
		print(LiveArray);
		return LiveArray;
	}

	// player ship killed
	public static void PlayerShotDown()
	{
		ShotDown = true;
	}

	//has player been shot down
	public static bool WasPlayerShowDown()
	{
		print(PlayerState);
		// 2 is set by GetPlayerState on a reprimand and 11 on being shot down, so this only holds
		// after GetPlayerState has run
		if(PlayerState == 2 || PlayerState == 11)
			return true;
		else
			return false;
	}

	// gets the state of the player
	public static string GetPlayerState()
	{
		// this getter also changes PlayerState; 0 with a reprimand becomes 2
		if(PlayerState == 0 && Playerrepromands != 0)
			PlayerState = 2;
		
		
		// a reprimand takes priority, so ShotDown is not turned into state 11 when reprimanded
		if(Playerrepromands != 0)
			return Translator.GetText("#Reprimanded");
		
		
		if(ShotDown == true)
		{
			PlayerState = 11;
		}
		else
		{
			if(Ditched == true)
			{
				return Translator.GetText("#Ditch");
			}
		}
		// ditching is reported only when not shot down
		return Translator.PersonState(PlayerState);
	}

	//how many kills we had
	public static int GetPlayerKills()
	{
		return PlayerKills01 + PlayerKills02 + PlayerKills03 +	PlayerKills04;
	}

	//how many kills ally had
	public static int AllyKillsGet(int AllyRequest)
	{
		string[] arrayAllyKills = AllyKills.Split('|');
		// AllyRequest is a position in the list, not a pilot ID
		return int.Parse(arrayAllyKills[AllyRequest]);
	}

	// whether the requested ally is still alive
	public static int AllyStateGet(int AllyRequest)
	{
		string[] arrayAllyStates = AllyStates.Split('|');
		if(arrayAllyStates[AllyRequest] == "KIA")
			return 0;
		else
			return 1;
	}

	//as above but a formatted version o the rpevcious
	public static string AllyStateGetFormated(int AllyRequest)
	{
		string[] arrayAllyStates = AllyStates.Split('|');
		string StateToRetuyrn;
		if(arrayAllyStates[AllyRequest] == "KIA")
			StateToRetuyrn = Translator.PersonState(1);
		else
			StateToRetuyrn = Translator.PersonState(0);
		return StateToRetuyrn;
	}

	// save the results to the char rec
	public static void SaveandReset()
	{
		// these flags are cleared here rather than in SetupMatch, so they carry over until this is
		// called
		Ditched = false;
		ShotDown = false;
		// reset statics 
		CasualtiesStatics.WipeSlate();

		// add player
		CharRec.AddKillsSpecific(GlobalVars.PlayerSellected, PlayerKills01, PlayerKills02, PlayerKills03, PlayerKills04);

		// get data allys
		UnityScript.Lang.Array PilooArray = (UnityScript.Lang.Array)Diary.GetAllyPilotsList().Split('|');
		
		UnityScript.Lang.Array PilooKillsArray = (UnityScript.Lang.Array)AllyKills.Split('|');
		
		UnityScript.Lang.Array PilooStateArray = (UnityScript.Lang.Array)AllyStates.Split('|');
		

		// an empty ally list splits into one empty entry, which must not be parsed
		if(Diary.GetAllyPilotsList() != "")
		{
			// save alies
			for(int g = 0; g < PilooArray.length; g ++)
			{
				// adds one confirmed kill per kill this mission, e.g. "2" calls AddConfirmedKill
				// twice
				for(int i = int.Parse(PilooKillsArray[g] as string); i > 0; i --)
				{
					print(PilooArray[g] + "  : " + g);
					SquadronRec.AddConfirmedKill(int.Parse(PilooArray[g] as string));
				}
				SquadronRec.AddCompletedMission(int.Parse(PilooArray[g] as string));

				if(PilooStateArray[g].ToString() == "KIA")
					CasualtiesStatics.SetLostPilot(int.Parse(PilooArray[g] as string));
			}			 
		}

		// state 1 comes only from PlayerKilled; states 2 and 11 do not record the player as dead
		if(PlayerState == 1)
		{
			CasualtiesStatics.PlayerAlsoDied();
		}
	}
}
