/// <summary>
/// Manages the squadron roster kept in SaveLoadData.currentSaveData. RosterMembers holds living
/// pilots, AvaliableTeamNames the unused names they are drawn from, and DeadRosterMembersAndPlayers
/// the fallen. Members are addressed by list index, so removing one shifts the index of every later
/// member. CreateNewRoster and AddNewPilot build members with random stats and take each name out
/// of the pool, so a name is never drawn twice. AddRandomProgress picks random pilots and
/// ForEachPerson decides each one's fate, while SetSquadronState moves named pilots to the dead
/// list.
/// </summary>
[System.Serializable]
public class SquadronRec : UnityEngine.MonoBehaviour {
	static public void CreateNewRoster()
	{
		UnityEngine.MonoBehaviour.print(SaveLoadData.currentSaveData.AvaliableTeamNames.Count);
		// A roster is built only when the name pool has entries and the roster is empty, so
		// calling this on a save with members changes nothing.
		if (((SaveLoadData.currentSaveData.AvaliableTeamNames.Count != 0) && (((SaveLoadData.currentSaveData.AvaliableTeamNames != null) && (SaveLoadData.currentSaveData.RosterMembers.Count == 0)))))
		{
			// Draws 10 pilots and removes each used name, so the pool must hold at least 10 names.
			// The data is saved once, after all pilots are added.
			for (int i = 0; (i < 10); i++)
			{
				int holderUsed = UnityEngine.Random.Range(0, SaveLoadData.currentSaveData.AvaliableTeamNames.Count);
				RosterMember saveHolder = new RosterMember();
				saveHolder.name = SaveLoadData.currentSaveData.AvaliableTeamNames[holderUsed];
				saveHolder.kills = UnityEngine.Random.Range(0, 10);
				saveHolder.missions = UnityEngine.Random.Range(1, 10);
				// rankOffset is added to real kills when GenerateSpecificRank works out the rank;
				// GetSpecificHiddenKills returns it.
				saveHolder.rankOffset = UnityEngine.Random.Range(0, 30);
				SaveLoadData.currentSaveData.RosterMembers.Add(saveHolder);
				SaveLoadData.currentSaveData.AvaliableTeamNames.RemoveAt(holderUsed);
			}
			UnityEngine.MonoBehaviour.print("REC");
			SaveLoadData.SaveCurrentData();
		}
	}
	static public void LoadSavedNames()
	{
	}
	static public void SaveUsedNames(UnityScript.Lang.Array UsedNames)
	{
	}
	static public int HowManyRoster()
	{
		return SaveLoadData.currentSaveData.RosterMembers.Count;
	}
	static public string GetSpecificName(int Request)
	{
		return SaveLoadData.currentSaveData.RosterMembers[Request].name;
	}
	static public string GenerateSpecificRank(int Request)
	{
		// For example, 3 kills with an offset of 20 is translated as rank 23.
		return Translator.TranslateRank((SaveLoadData.currentSaveData.RosterMembers[Request].kills + SaveLoadData.currentSaveData.RosterMembers[Request].rankOffset));
	}
	static public string GetSpecificKills(int Request)
	{
		return SaveLoadData.currentSaveData.RosterMembers[Request].kills.ToString();
	}
	static public int GetSpecificHiddenKills(int Request)
	{
		return SaveLoadData.currentSaveData.RosterMembers[Request].rankOffset;
	}
	static public string GetSpecificMiss(int Request)
	{
		return SaveLoadData.currentSaveData.RosterMembers[Request].missions.ToString();
	}
	static public int GetSpecificKillsInt(int Request)
	{
		return SaveLoadData.currentSaveData.RosterMembers[Request].kills;
	}
	static public int GetSpecificMissInt(int Request)
	{
		return SaveLoadData.currentSaveData.RosterMembers[Request].missions;
	}
	static public void AddConfirmedKill(int Request)
	{
		SaveLoadData.currentSaveData.RosterMembers[Request].kills = (SaveLoadData.currentSaveData.RosterMembers[Request].kills + 1);
	}
	static public string GetCompleteRosterLineup(int PlayerID)
	{
		string savedString = "";
		for (int i = 0; (i < HowManyRoster()); i++)
		{
			// Each pilot reads as rank, name, then kills / missions, and the pilot entries run
			// together with nothing between them.
			savedString = savedString + ((((((GenerateSpecificRank(i) + "   ") + GetSpecificName(i)) + "  ") + GetSpecificKills(i)) + " / ") + GetSpecificMiss(i));
		}
		return savedString;
	}
	static public void AddCompletedMission(int Request)
	{
		SaveLoadData.currentSaveData.RosterMembers[Request].missions = (SaveLoadData.currentSaveData.RosterMembers[Request].missions + 1);
	}
	static public string AddRandomProgress(int[] AlreadyDead)
	{
		const bool isTrue = true;
		string newNames = "";
		int[] possibleDead = null;
		// Picks 0 to 4 pilots, lowered below to the number not already listed in AlreadyDead.
		int numOfDeadGuys = UnityEngine.Random.Range(0, 5);
		int eligiblePilots = 0;
		for (int k = 0; (k < HowManyRoster()); k++)
		{
			// An index is eligible unless AlreadyDead lists it; a null AlreadyDead makes every
			// pilot eligible.
			if (((AlreadyDead == null) || (System.Array.IndexOf(AlreadyDead, k) < 0)))
			{
				eligiblePilots++;
			}
		}
		if ((numOfDeadGuys > eligiblePilots))
		{
			numOfDeadGuys = eligiblePilots;
		}
		possibleDead = new int[numOfDeadGuys];
		for (int i = 0; (i < numOfDeadGuys); i++)
		{
			int randomPeep = default(int);
			bool notOk = false;
			// Redraws until the index is neither already picked nor in AlreadyDead; the count is
			// capped to the pilots that remain.
			while ((notOk != isTrue))
			{
				notOk = true;
				randomPeep = UnityEngine.Random.Range(0, HowManyRoster());
				if ((possibleDead != null))
				{
					for (int j = 0; (j < i); j++)
					{
						if ((randomPeep == possibleDead[j]))
						{
							notOk = false;
						}
					}
				}
				if ((AlreadyDead != null))
				{
					for (int j = 0; (j < AlreadyDead.Length); j++)
					{
						if ((randomPeep == AlreadyDead[j]))
						{
							notOk = false;
						}
					}
				}
			}
			possibleDead[i] = randomPeep;
		}
		// Every new pick gets an outcome string.
		for (int i = 0; (i < possibleDead.Length); i++)
		{
			// Entries are joined by "|", for example "S,2,3|D,7". With no picks, the result is
			// empty.
			newNames = (newNames + ForEachPerson(possibleDead[i]));
			if ((i < (possibleDead.Length - 1)))
			{
				newNames = (newNames + "|");
			}
		}
		return newNames;
	}
	static public string ForEachPerson(int SellectedPilot)
	{
		// probLeft runs 0 to 99 and the pilot survives when it is below probNeeded. probNeeded is
		// therefore a survival chance in percent: 80 under 5 kills, 90 for 5 to 14, 93 for 15 to
		// 19, 97 for 20 to 29, and 98 for 30 or more.
		int probLeft = UnityEngine.Random.Range(0, 100);
		int probNeeded = 0;
		string returnString;
		if ((System.Int32.Parse(GetSpecificKills(SellectedPilot)) < 5))
		{
			probNeeded = 80;
		}
		if (((System.Int32.Parse(GetSpecificKills(SellectedPilot)) >= 5) && (System.Int32.Parse(GetSpecificKills(SellectedPilot)) < 15)))
		{
			probNeeded = 90;
		}
		if (((System.Int32.Parse(GetSpecificKills(SellectedPilot)) >= 15) && (System.Int32.Parse(GetSpecificKills(SellectedPilot)) < 20)))
		{
			probNeeded = 93;
		}
		if (((System.Int32.Parse(GetSpecificKills(SellectedPilot)) >= 20) && (System.Int32.Parse(GetSpecificKills(SellectedPilot)) < 30)))
		{
			probNeeded = 97;
		}
		if ((System.Int32.Parse(GetSpecificKills(SellectedPilot)) >= 30))
		{
			probNeeded = 98;
		}
		if ((probNeeded > probLeft))
		{
			// probNeeded / 20 is 4 in every tier, so the severity is always 1 to 3.
			int woundSeverity = UnityEngine.Random.Range(1, (probNeeded / 20));
			// A surviving pilot is written as "S,index,severity" and a dead one as "D,index".
			returnString = ((("S," + SellectedPilot.ToString()) + ",") + woundSeverity.ToString());
		}
		else
		{
			returnString = ("D," + SellectedPilot.ToString());
		}
		return returnString;
	}
	static public void SetSquadronState(System.Collections.Generic.List<string> Pilots)
	{
		for (int i = 0; (i < Pilots.Count); i++)
		{
			for (int j = 0; (j < SaveLoadData.currentSaveData.RosterMembers.Count); j++)
			{
				// Only the first member with a matching name moves. The break leaves the inner
				// loop at once because RemoveAt has shifted the list. Names not found in the
				// roster are ignored.
				if ((SaveLoadData.currentSaveData.RosterMembers[j].name == Pilots[i]))
				{
					DeadRosterMembersAndPlayer deadPilot = new DeadRosterMembersAndPlayer();
					deadPilot.name = SaveLoadData.currentSaveData.RosterMembers[j].name;
					deadPilot.kills = SaveLoadData.currentSaveData.RosterMembers[j].kills;
					SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers.Add(deadPilot);
					SaveLoadData.currentSaveData.RosterMembers.RemoveAt(j);
					break;
				}
			}
		}
	}
	static public void RemoveLostPilot(int PilotLost)
	{
		// Unlike SetSquadronState, this drops the pilot without adding an entry to the dead list.
		SaveLoadData.currentSaveData.RosterMembers.RemoveAt(PilotLost);
	}
	static public string AddNewPilot()
	{
		// Needs a non-empty name pool. Stats are drawn in the same ranges as in CreateNewRoster.
		int randomPilot = UnityEngine.Random.Range(0, SaveLoadData.currentSaveData.AvaliableTeamNames.Count);
		RosterMember newRic = new RosterMember();
		newRic.name = SaveLoadData.currentSaveData.AvaliableTeamNames[randomPilot];
		newRic.kills = UnityEngine.Random.Range(0, 10);
		newRic.missions = UnityEngine.Random.Range(1, 10);
		newRic.rankOffset = UnityEngine.Random.Range(0, 30);
		SaveLoadData.currentSaveData.RosterMembers.Add(newRic);
		SaveLoadData.currentSaveData.AvaliableTeamNames.RemoveAt(randomPilot);
		return newRic.name;
	}
}
