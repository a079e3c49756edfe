using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PrimeTargets
{
	public BombingEnemyName Name;
	public bool State;
}

[System.Serializable]
public class SecTargets
{
	public BombingEnemyTypes Name;
	public int Total;
	public int Killed;
}

[System.Serializable]
public class ScoreCalcBombing : MonoBehaviour
{
	// secondson objectives
	[System.NonSerialized]
	public static BombingEnemyTypes[] secondaryObjectives;
	
	// how many to destroy
	[System.NonSerialized]
	public static BombingEnemyTypes[] SecondryTargets;
	
	//bombs the enemy used
	[System.NonSerialized]
	public static int UsedBombs;
	
	// hit bombs
	[System.NonSerialized]
	public static int HitBombs;
	
	// starting numb
	[System.NonSerialized]
	public static int startingNumberOfBombs;

	//targets hit
	[System.NonSerialized]
	public static int TotalTargetsHit;
	
	// total target
	[System.NonSerialized]
	public static int TotalTargetsSec;

	//how many hit
	[System.NonSerialized]
	public static int TotalTargetsSecHit;
	
	//string building names
	[System.NonSerialized]
	public static string TargetName = "";
	
	[System.NonSerialized]
	public static List<SecTargets> SecTargetHold = new List<SecTargets>();

	// set target holder
	[System.NonSerialized]
	public static PrimeTargets[] PrimeTargetHold;

	// is the red cross missing
	[System.NonSerialized]
	public static bool RedCrossKilled;

	// has the player crashed
	[System.NonSerialized]
	public static bool PlayerPlaneShotDown;

	[System.NonSerialized]
	public static BombingEnemyTypes[] TotalTargets;
	
	// called at the start of level
	public static void ClearSlate()
	{
		LvlEnd.Repromanded = false;
		TargetName = "";
		TotalTargetsHit = 0;
		HitBombs = 0;
		UsedBombs = 0;
		TotalTargetsSec = 0;
		PlayerPlaneShotDown = false;
		// TotalTargetsSecHit and SecTargetHold are not cleared here; SetupLevel replaces
		// SecTargetHold
		SecondryTargets = null;
		RedCrossKilled = false;
	}

	// not used
	public static void HasQuitGame()
	{}

	//setup the entire level incoming of targets and names
	public static void SetupLevel(List<BombingEnemyName> PrimeTargListNames)
	{
		// primary targets all start not destroyed; duplicate names get separate entries
		PrimeTargetHold = new PrimeTargets[PrimeTargListNames.Count];
		
		LvlEnd.Repromanded = false;
		
		for(int i = 0; i < PrimeTargListNames.Count; i ++)
		{
			PrimeTargetHold[i] = new PrimeTargets();
			PrimeTargetHold[i].Name = PrimeTargListNames[i];
			PrimeTargetHold[i].State = false;
		}

		RedCrossKilled = false;

		SecTargetHold = new List<SecTargets>();
	}

	//check if fighters are dead so the airial attacker on the ground doe smind thats what is included and causes a probblem
	public static bool DidAllFightersDie()
	{
		for(int i = 0; i < SecTargetHold.Count; i ++)
		{
			// true as soon as any air attacker entry is fully killed; with none listed it is false
			if(SecTargetHold[i].Name == BombingEnemyTypes.AIR_ATTACKERS)
			{
				if(SecTargetHold[i].Total == SecTargetHold[i].Killed)
				{
					return true;
				}
			}
		}
		return false;
	}

	// setup for the secondary wave a second time
	public static void SetupLevel(BombingEnemyTypes AllTargetsPart, int count)
	{
		// bombing targets are primary and are never added as secondary entries
		if(AllTargetsPart != BombingEnemyTypes.BOMBING_TARGET)
		{
			SecTargets hold = new SecTargets();
			hold.Name=AllTargetsPart;
			hold.Total = count;
			hold.Killed = 0;

			if(count > 0)
			{
				if(secondaryObjectives != null)
				{
					for(int i = 0; i < secondaryObjectives.Length && !SecTargetHold.Contains(hold); i ++)
					{
						// check we should show the static and if so do that and the ground target
						if(hold.Name == BombingEnemyTypes.AIR_ATTACKERS && secondaryObjectives[i] == BombingEnemyTypes.STATIC_PLANE)
						{
							SecTargetHold.Add(hold);
						}
						if(hold.Name == BombingEnemyTypes.DYNAMIC_PLANE && secondaryObjectives[i] == BombingEnemyTypes.STATIC_PLANE)
						{
							SecTargetHold.Add(hold);
						}
						
						// normal  check
						if(secondaryObjectives[i] == hold.Name)
						{
							SecTargetHold.Add(hold);
						}
					}
				}
			}
		}
	}

	// produces the bomb landed stat thread for us based on where it hit
	public static void BombLanded(BombingEnemyTypes hitTarget, BombingEnemyName NameIfNeeded)
	{
		// check for dead cross
		if(hitTarget == BombingEnemyTypes.MEDIC_TRUCK ||  hitTarget == BombingEnemyTypes.MEDIC_BUILDING)
		{
			RedCrossKilled = true;
			LvlEnd.Repromanded = true;
		}
		// used bombs
		if(hitTarget != BombingEnemyTypes.AIR_ATTACKERS)
			UsedBombs = UsedBombs + 1;

		// stiffs
		if(NameIfNeeded != BombingEnemyName.NA)
		{
			// only one not yet destroyed entry with that name is marked per hit, so two targets of
			// one name need two hits
			bool foundDupe = false;
			for(int i = 0; i < PrimeTargetHold.Length; i ++)
			{
				if(PrimeTargetHold[i].Name == NameIfNeeded && PrimeTargetHold[i].State == false)
				{
					if(foundDupe == false)
						PrimeTargetHold[i].State = true;
					
					foundDupe = true;
				}
			}

			if(hitTarget != BombingEnemyTypes.AIR_ATTACKERS)
				HitBombs = HitBombs + 1;

			// a named hit counts even when every entry of that name is already destroyed
			TotalTargetsHit = TotalTargetsHit + 1;
		}
		else
		{
			if(hitTarget == BombingEnemyTypes.NA)
				return;

			// secs
			for(int i = 0; i < SecTargetHold.Count; i ++)
			{
				// hits beyond the total are ignored, so Killed never exceeds Total
				if(SecTargetHold[i].Name == hitTarget && SecTargetHold[i].Killed < SecTargetHold[i].Total)
				{
					SecTargetHold[i].Killed = SecTargetHold[i].Killed + 1;
					TotalTargetsHit = TotalTargetsHit + 1;
					HitBombs = HitBombs + 1;
				}
			}
		}
	}

	// getters for the stats screen

	public static PrimeTargets[] GetPrimeData()
	{
		return PrimeTargetHold;
	}

	public static SecTargets[] GetSecondaryData()
	{
		SecTargets[] returnTargets = new SecTargets[SecTargetHold.Count];
		for(int i = 0; i < SecTargetHold.Count; i ++)
		{
			returnTargets[i] = SecTargetHold[i];
		}
		return returnTargets;
	}

	public static string GetPrimeNames()
	{
		string holdNames = "";
		for(int i = 0; i < PrimeTargetHold.Length; i ++)
		{
			holdNames = holdNames + Translator.GetText("#" + PrimeTargetHold[i].Name) + "\n";
		}
		return holdNames;
	}
	
	public static string GetPrimeKills()
	{
		string holdNames = "";
		for(int i = 0; i < PrimeTargetHold.Length; i ++)
		{
			if(PrimeTargetHold[i].State == true)
				holdNames = holdNames + Translator.GetText("#Yes") + "\n";
			else
				holdNames = holdNames + Translator.GetText("#No") + "\n";
		}
		return holdNames;
	}
	
	public static string GetPrimeRatio()
	{
		string holdNames = "";
		for(int i = 0; i < PrimeTargetHold.Length; i ++)
		{
			if(PrimeTargetHold[i].State == true)
				holdNames = holdNames + "1/1\n";
			else
				holdNames = holdNames + "0/1\n";
		}
		return holdNames;
	}

	public static string GetSecNames()
	{
		string holdNames = "";
		for(int i = 0; i < SecTargetHold.Count; i ++)
		{
			if(SecTargetHold[i].Total > 0)
				holdNames = holdNames + Translator.GetStrafeTarg(SecTargetHold[i].Name.ToString()) + "\n";
		}
		return holdNames;
	}

	public static string GetSecKills()
	{
		string holdNames = "";
		for(int i = 0; i < SecTargetHold.Count; i ++)
		{
			if(SecTargetHold[i].Total > 0 )
				holdNames = holdNames + SecTargetHold[i].Killed + "\n";
		}
		return holdNames;
	}
	
	public static string GetSecRatio()
	{
		string holdNames = "";
		for(int i = 0; i < SecTargetHold.Count; i ++)
		{
			if(SecTargetHold[i].Total > 0)
				holdNames = holdNames + SecTargetHold[i].Killed + " / " + SecTargetHold[i].Total + "\n";
		}
		return holdNames;
	}

	// has the player ship has been shot down
	public static void PilotShotDownCall()
	{
		PlayerPlaneShotDown = true;
	}

	// was the player shot down
	public static bool WasHitOrNot()
	{
		return PlayerPlaneShotDown;
	}

	// did we destroy the main objective
	public static bool WonOrNot()
	{
		if(RedCrossKilled == true)
			return false;
		else
		{
			bool WeHaveWon = true;
			for(int i = 0; i < PrimeTargetHold.Length; i ++)
			{
				// all primary targets must be destroyed; with none set up this counts as a win
				// unless the red cross was hit
				if(PrimeTargetHold[i].State == false)
					WeHaveWon = false;
			}
			if(WeHaveWon == true)
				return true;
			else
				return false;

		}
	}

	// gets the hit ratio formatted correctly
	public static string GetHitRatio()
	{
		// e.g. 3 hits of 5 bombs gives "3 / 5"
		string NewString = HitBombs + " / " + UsedBombs;
		return NewString;
	}

	// gets the player state for imprectiong the level ending text
	public static string GetPlayerState()
	{
		if(PlayerPlaneShotDown == true)
		{
			// the enemy shot us down
			return Translator.GetText("#shotdownmission");
		}
		else
		{
			if(RedCrossKilled == true)
				return Translator.GetText("#Reprimanded");
			else
				return Translator.GetText("#Ok");
		}
	}

	// the primary ratio is no longer produced
	public static string GetPrimaryRatio()
	{
		return null;
	}

	// gets the secondry hits as anint
	public static int GetSecondryHits()
	{
		return TotalTargetsSecHit;
	}

	// gets teh secondry targets ratio string from the ints in total and hit formatted into a string
	public static string GetSecondryRatio()
	{
		// a percentage, e.g. 3 of 4 gives "75"; with a total of 0 the float division gives NaN or
		// infinity instead of throwing
		float hold = (TotalTargetsSecHit * 1.0f) / (TotalTargetsSec * 1.0f);
		return (hold * 100).ToString();
	}
		
	//changes the imcoming name string from the entered string
	public static BombingEnemyTypes ConvertNameToType(string nameIn)
	{
		// the incoming "TRUCKS" is mapped to the enum member spelled TUCKS
		if(nameIn == "TRUCKS")
			nameIn = "TUCKS";

		BombingEnemyTypes ReturnType = BombingEnemyTypes.NA;

		BombingEnemyName nameEntered = BombingEnemyName.NA;
		
		try
		{
			// an unknown name throws in Enum.Parse and falls back to NA; the match is case
			// sensitive
			nameEntered = (BombingEnemyName) System.Enum.Parse(typeof(BombingEnemyName),nameIn);
		}
		catch(System.Exception e1)
		{
			print(e1);
			nameEntered = BombingEnemyName.NA;
		}
		
		// map the named target to its target type
		if(nameEntered == BombingEnemyName.NA)
			ReturnType = BombingEnemyTypes.NA;
		if(nameEntered == BombingEnemyName.BUILDING)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.COMMAND_POST)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.HANGER)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.TRAIN)
			ReturnType = BombingEnemyTypes.TRAIN;
		if(nameEntered == BombingEnemyName.TRAIN)
			ReturnType = BombingEnemyTypes.TRAIN;
		if(nameEntered == BombingEnemyName.BRIDGE)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.U_BOAT)
			ReturnType = BombingEnemyTypes.BATTLE_SHIP;
		if(nameEntered == BombingEnemyName.DUMP)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.FACTORY)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.CAMP)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.DISTRICT)
			ReturnType = BombingEnemyTypes.BUILDING;
		if(nameEntered == BombingEnemyName.TUCKS)
			ReturnType = BombingEnemyTypes.TRUCK;
		if(nameEntered == BombingEnemyName.PLANES)
			ReturnType = BombingEnemyTypes.STATIC_PLANE;
		if(nameEntered == BombingEnemyName.BATTLESHIP)
			ReturnType = BombingEnemyTypes.BATTLE_SHIP;
		if(nameEntered == BombingEnemyName.DEPOT)
			ReturnType = BombingEnemyTypes.BUILDING;

		return ReturnType;


	}
}
