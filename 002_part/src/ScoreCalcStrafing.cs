/// <summary>
/// Static scoreboard for a strafing level. Totals and Currents are per-type counts indexed through
/// EnumToLoc. Reset zeroes them, SetupLevel records how many of a type the level holds, and AddKill
/// counts destroyed ones up to that total, while AddHitorMiss tallies shots. The end-of-level
/// queries read the primary and secondary targets set through SetPrimary and SetSecondry to work
/// out success, ratios and percentages. Hitting a medic target sets the red cross flag, which fails
/// the level and sets LvlEnd.Repromanded.
/// </summary>
[System.Serializable]
public class ScoreCalcStrafing : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Both arrays have one slot for each index EnumToLoc returns, 0 to 13.
	/// </summary>
	[System.NonSerialized]
	static public int[] Totals = new int[14];
	[System.NonSerialized]
	static public int[] Currents = new int[14];
	[System.NonSerialized]
	static public bool PlayerPlaneShotDown = false;
	[System.NonSerialized]
	static public string[] SettupNames;
	[System.NonSerialized]
	static public int TotalHits = 0;
	[System.NonSerialized]
	static public int TotalShots = 0;
	[System.NonSerialized]
	static public EnemyTypes PrimaryTarget;
	/// <summary>
	/// This field has no initializer, so it stays null until assigned; SetSecondry and every
	/// secondary query index it.
	/// </summary>
	[System.NonSerialized]
	static public EnemyTypes[] SecondryTargets;
	[System.NonSerialized]
	static public int TrucksTotal = 0;
	[System.NonSerialized]
	static public int InfantryTotal = 0;
	[System.NonSerialized]
	static public int SuppliesTotal = 0;
	[System.NonSerialized]
	static public int TrucksKilled = 0;
	[System.NonSerialized]
	static public int InfantryKilled = 0;
	[System.NonSerialized]
	static public int SuppliesKilled = 0;
	[System.NonSerialized]
	static public int RedCrossDamaged = 0;
	[System.NonSerialized]
	static public int CurrentHealth = 0;
	[System.NonSerialized]
	static public bool levelFailed = false;
	static public void SetupLevel(EnemyTypes type, int ammount)
	{
		// A level starts unreprimanded; a red cross hit raises the flag the end screen applies.
		LvlEnd.Repromanded = false;
		// The amount is overwritten, not added, so calling this twice for one type keeps the last
		// amount.
		Totals[ScoreCalcStrafing.EnumToLoc(type)] = ammount;
	}
	static public void HasQuitGame()
	{
	}
	static public void AddHitorMiss(bool HitNM)
	{
		const bool isHit = true;
		if ((HitNM == isHit))
		{
			TotalHits++;
			TotalShots++;
		}
		else
		{
			TotalShots++;
		}
	}
	static public int GettotalHits()
	{
		return TotalHits;
	}
	static public int GettotalShots()
	{
		return TotalShots;
	}
	static public void SetPrimary(EnemyTypes PrimeType)
	{
		PrimaryTarget = PrimeType;
	}
	static public void SetSecondry(EnemyTypes SecTarget, int TargetNo)
	{
		SecondryTargets[TargetNo] = SecTarget;
	}
	static public void PlayerHealthEndOfLevel(int health)
	{
		CurrentHealth = health;
	}
	static public void AddKill(EnemyTypes killType)
	{
		// Medic trucks and buildings still count as kills below; they also raise the reprimand
		// flag.
		if (((killType == EnemyTypes.TRUCK_MEDIC) || (killType == EnemyTypes.BUILDING_MEDIC)))
		{
			RedCrossDamaged = 1;
			LvlEnd.Repromanded = true;
		}
		// Kills past the level's total for a type are dropped, so a Currents slot never goes above
		// its Totals slot. A type given no total through SetupLevel never counts.
		if ((Currents[ScoreCalcStrafing.EnumToLoc(killType)] < Totals[ScoreCalcStrafing.EnumToLoc(killType)]))
		{
			int locOfType = ScoreCalcStrafing.EnumToLoc(killType);
			Currents[locOfType] = Currents[locOfType] + 1;
		}
	}
	static public void HitRedCross()
	{
		RedCrossDamaged = 1;
		LvlEnd.Repromanded = true;
	}
	static public bool Success()
	{
		// Any red cross damage fails the level, whatever the kill count.
		if ((RedCrossDamaged > 0))
		{
			return false;
		}
		// The player needs more than half the primary targets: 5 of 10 gives 50 and fails, while 6
		// of 10 gives 60 and passes.
		float neededKills = ((Currents[ScoreCalcStrafing.EnumToLoc(PrimaryTarget)] * 1f) / (Totals[ScoreCalcStrafing.EnumToLoc(PrimaryTarget)] * 1f)) * 100;
		if ((neededKills <= 50))
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	static public string HitRatio()
	{
		return ((TotalHits.ToString() + " / ") + TotalShots.ToString());
	}
	static public string GetPrimary()
	{
		return Translator.GetStrafeTarg(PrimaryTarget.ToString());
	}
	static public string GetPrimaryHits()
	{
		return Currents[ScoreCalcStrafing.EnumToLoc(PrimaryTarget)].ToString();
	}
	static public int GetHitsInt(EnemyTypes enemyType)
	{
		return Currents[ScoreCalcStrafing.EnumToLoc(enemyType)];
	}
	static public int GetTotalInt(EnemyTypes enemyType)
	{
		return Totals[ScoreCalcStrafing.EnumToLoc(enemyType)];
	}
	static public bool DidPlayerGetAllPrime()
	{
		// This is true only when every primary target was destroyed, for example 8 / 8.
		return ((Currents[ScoreCalcStrafing.EnumToLoc(PrimaryTarget)] * 1f) / (Totals[ScoreCalcStrafing.EnumToLoc(PrimaryTarget)] * 1f)) == 1;
	}
	static public string GetPrimaryRatio()
	{
		return ((Currents[ScoreCalcStrafing.EnumToLoc(PrimaryTarget)].ToString() + " / ") + Totals[ScoreCalcStrafing.EnumToLoc(PrimaryTarget)].ToString());
	}
	static public EnemyTypes[] GetSecondaryTargets()
	{
		return SecondryTargets;
	}
	static public string GetSecondaryName(EnemyTypes type)
	{
		return Translator.GetStrafeTarg(type.ToString());
	}
	static public string GetSecondryNames()
	{
		string savedString = "";
		for (int i = 0; (i < SecondryTargets.Length); i++)
		{
			savedString = (savedString + (Translator.GetStrafeTarg(SecondryTargets[i].ToString()) + "\n"));
		}
		return savedString;
	}
	static public string GetSecondryKills()
	{
		string savedString = "";
		for (int i = 0; (i < SecondryTargets.Length); i++)
		{
			savedString = (savedString + (Currents[ScoreCalcStrafing.EnumToLoc(SecondryTargets[i])].ToString() + "\n"));
		}
		return savedString;
	}
	static public int OverallSecondryPercent()
	{
		float savedFloat = 0.0f;
		int dividor = 0;
		for (int i = 0; (i < SecondryTargets.Length); i++)
		{
			// Each secondary type weighs the same whatever its size. For example, 1/2 and 9/10
			// average (50 + 90) / 2 = 70, and the int cast then truncates any fraction.
			float percent = ((Currents[ScoreCalcStrafing.EnumToLoc(SecondryTargets[i])] * 1f) / (Totals[ScoreCalcStrafing.EnumToLoc(SecondryTargets[i])] * 1f)) * 100;
			savedFloat = (savedFloat + percent);
			dividor++;
		}
		return (int)(savedFloat / dividor);
	}
	static public string GetSecondryRatio()
	{
		string savedString = "";
		for (int i = 0; (i < SecondryTargets.Length); i++)
		{
			savedString = (savedString + (((Currents[ScoreCalcStrafing.EnumToLoc(SecondryTargets[i])].ToString() + " / ") + Totals[ScoreCalcStrafing.EnumToLoc(SecondryTargets[i])].ToString()) + "\n"));
		}
		return savedString;
	}
	static public string Results()
	{
		return null;
	}
	static public void Reset()
	{
		PlayerPlaneShotDown = false;
		// Health resets to 100, not 0. PrimaryTarget and SecondryTargets are not cleared here.
		CurrentHealth = 100;
		TotalHits = 0;
		TotalShots = 0;
		TrucksTotal = 0;
		InfantryTotal = 0;
		SuppliesTotal = 0;
		TrucksKilled = 0;
		InfantryKilled = 0;
		SuppliesKilled = 0;
		RedCrossDamaged = 0;
		levelFailed = false;
		// Currents and Totals are the same length, so one loop clears both.
		for (int i = 0; (i < Currents.Length); i++)
		{
			Currents[i] = 0;
			Totals[i] = 0;
		}
	}
	static public int EnumToLoc(EnemyTypes Target)
	{
		EnemyTypes valueVar0 = Target;
		// NA logs a message. NA and any type not listed both fall through to slot 0, the same slot
		// as infantry.
		if (((valueVar0 == EnemyTypes.NA)))
		{
			UnityEngine.Debug.Log("Can't add a count for something that dose not have a type.");
		}
		else
		{
			if (((valueVar0 == EnemyTypes.INFANTRY)))
			{
				return 0;
			}
			if (((valueVar0 == EnemyTypes.TRUCK)))
			{
				return 1;
			}
			if (((valueVar0 == EnemyTypes.TRUCK_MEDIC)))
			{
				return 2;
			}
			if (((valueVar0 == EnemyTypes.TRUCK_ARTILLERY)))
			{
				return 3;
			}
			if (((valueVar0 == EnemyTypes.TRAIN)))
			{
				return 4;
			}
			if (((valueVar0 == EnemyTypes.TRAIN_ARTILLERY)))
			{
				return 5;
			}
			if (((valueVar0 == EnemyTypes.TRAIN_CARRAGE)))
			{
				return 6;
			}
			if (((valueVar0 == EnemyTypes.BUILDING)))
			{
				return 7;
			}
			if (((valueVar0 == EnemyTypes.BUILDING_MEDIC)))
			{
				return 8;
			}
			if (((valueVar0 == EnemyTypes.FODDER)))
			{
				return 9;
			}
			if (((valueVar0 == EnemyTypes.SHIP)))
			{
				return 10;
			}
			if (((valueVar0 == EnemyTypes.SUBMARINE)))
			{
				return 11;
			}
			if (((valueVar0 == EnemyTypes.ARTILLERY)))
			{
				return 12;
			}
			if (((valueVar0 == EnemyTypes.BOMBING_AIRCRAFT)))
			{
				return 13;
			}
		}
		return 0;
	}
	static public void UpdateRepp()
	{
		// Adds one reprimand to the selected player's record whenever red cross damage was
		// flagged.
		if ((RedCrossDamaged != 0))
		{
			CharRec.AddRepromand(GlobalVars.PlayerSellected);
		}
	}
}
