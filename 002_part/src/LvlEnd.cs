using System;
using UnityEngine;

[System.Serializable]
public class LvlEnd : MonoBehaviour
{
    public GUISkin newSkin;
	
	
	public TextMesh DateText;
	
	public Transform DogfightingStuff;
	public Transform StrafingStuff;
	
	public TextMesh MissionText;
	public TextMesh BaseText;
	public TextMesh TypeText;
	public TextMesh COText;
	
	public TextMesh[] PilotsText;
	public TextMesh[] PilotKills;
	public TextMesh[] StatusText;
	
	public TextMesh StrafingPrimaryName;
	public TextMesh StrafingPrimaryHits;
	public TextMesh StrafingPrimaryPercent;
	public TextMesh StrafingName;
	public TextMesh StrafingHitRate;
	public TextMesh StrafingStatus;
	
	public TextMesh StrafingSubName;
	public TextMesh StrafingSubHits;
	public TextMesh StrafingSubPercent;
	
	public Transform HideSecObj;
	
	public bool EndedApplying=false;
	
	[System.NonSerialized]
    static public bool DogfightWon;
	
	[System.NonSerialized]
    static public bool Repromanded;
	
	public bool Over;
	
	virtual public void Update ()
	{
		BindingTest.UpdateButtonBits();
		// The results are applied once, on the first frame, after Start has shown the scores.
		if(!EndedApplying)
		{
			EndedApplying = true;
			ApplyMissionResults();
		}
	}
	
	virtual public void OnGUI ()
	{
		// Over makes the click load the next scene only once, as in Casualties.
		if(Over)
			return;
		
		GUI.skin = newSkin;
		if(GUI.Button(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1), string.Empty) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) || BindingTest.ButtonDownGet(InputRequest.SHOOT))
		{
			Over = true;
			Application.LoadLevel("Casualties");
		}
	}
	
	virtual public void Start ()
	{
		// The level type is set first so the button bits read afterwards use the menu bindings.
		BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
		
		print("CharacterCurrentRepp-   " + CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected));
		BindingTest.UpdateButtonBits();
		// Saves the character record as soon as the end screen opens.
		CharRec.PlayerSaveData();
		EndedApplying = false;
		
		DateText.text = Diary.GetMissionDate();
		MissionText.text = Translator.GetCurrentObjective();
		BaseText.text = Translator.GetMissionBase(SaveLoadData.currentSaveData.MissionUpto);
		TypeText.text = Diary.GetMissionTypeString();
		
		// Mission type 0 is a dogfight, 2 strafing, 1 bombing; both runs share the strafing panel.
		int missionType = Diary.GetMissionType();
		DogfightingStuff.gameObject.SetActive(missionType == 0);
		StrafingStuff.gameObject.SetActive(missionType != 0);
		if(missionType == 0)
		{
			ShowDogfight();
		}
		else
		{
			StrafingName.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
			if(missionType == 2)
				ShowStrafing();
			else
				ShowBombing();
		}
	}
	
	/// <summary>
	/// Row 0 is the player, then one row per wingman in Diary order; rows past them are emptied.
	/// </summary>
	void ShowDogfight()
	{
		// The conclusion reads the shot-down and ditched flags, which applying the results clears.
		ScoreCalc.CalculateConclusionText();
		COText.text = ScoreCalc.LevelConclusionText;
		for(int i = 0; i < PilotsText.Length; i++)
		{
			PilotsText[i].text = string.Empty;
			PilotKills[i].text = string.Empty;
			StatusText[i].text = string.Empty;
			if(i == 0)
			{
				PilotsText[i].text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
				PilotKills[i].text = ScoreCalc.GetPlayerKills().ToString();
				StatusText[i].text = ScoreCalc.GetPlayerState();
			}
			else if(i <= Diary.HowManyAllyPilots())
			{
				int ally = int.Parse(Diary.GetAllyFromPossInList(i - 1));
				PilotsText[i].text = SquadronRec.GenerateSpecificRank(ally) + " " + SquadronRec.GetSpecificName(ally);
				PilotKills[i].text = ScoreCalc.AllyKillsGet(i - 1).ToString();
				StatusText[i].text = ScoreCalc.AllyStateGetFormated(i - 1);
			}
		}
	}
	
	void ShowStrafing()
	{
		StrafingHitRate.text = ScoreCalcStrafing.HitRatio();
		StrafingStatus.text = Translator.GetText(ScoreCalcStrafing.RedCrossDamaged == 0 ? "#Ok" : "#Reprimanded");
		StrafingPrimaryName.text = ScoreCalcStrafing.GetPrimary();
		StrafingPrimaryHits.text = ScoreCalcStrafing.GetPrimaryHits();
		StrafingPrimaryPercent.text = ScoreCalcStrafing.GetPrimaryRatio();
		// The secondary targets are those the briefing named; none before a briefing has run.
		if(ScoreCalcStrafing.SecondryTargets == null || ScoreCalcStrafing.SecondryTargets.Length == 0)
		{
			HideSecObj.gameObject.SetActive(false);
			return;
		}
		StrafingSubName.text = ScoreCalcStrafing.GetSecondryNames();
		StrafingSubHits.text = ScoreCalcStrafing.GetSecondryKills();
		StrafingSubPercent.text = ScoreCalcStrafing.GetSecondryRatio();
	}
	
	void ShowBombing()
	{
		StrafingHitRate.text = ScoreCalcBombing.GetHitRatio();
		StrafingStatus.text = ScoreCalcBombing.GetPlayerState();
		StrafingPrimaryName.text = ScoreCalcBombing.GetPrimeNames();
		StrafingPrimaryHits.text = ScoreCalcBombing.GetPrimeKills();
		StrafingPrimaryPercent.text = ScoreCalcBombing.GetPrimeRatio();
		StrafingSubName.text = ScoreCalcBombing.GetSecNames();
		StrafingSubHits.text = ScoreCalcBombing.GetSecKills();
		StrafingSubPercent.text = ScoreCalcBombing.GetSecRatio();
		if(StrafingSubName.text == string.Empty)
			HideSecObj.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Applies a finished mission's results to the pilot; the PC end screen and the mobile flight
	/// log both call it, once a mission. The mission, and a ditch, are counted for the player.
	/// Kills and lost wingmen are saved for a dogfight only, the one mission that sets them up
	/// (ScoreCalc.SetupMatch). ZenraviaState becomes the rank number the mission's kills reach
	/// (1 ace, 2 Lieutenant, 3 Captain, 4 Major, 5 Lieutenant Colonel), or 0 when they reach none.
	/// </summary>
	static public void ApplyMissionResults()
	{
		int rankBefore = CharRec.GetPlayerRankInt(GlobalVars.PlayerSellected);
		int missionType = Diary.GetMissionType();
		// The player's record counts 0 dogfight, 1 strafing, 2 bombing; the mission line's 1 is
		// bombing, 2 strafing.
		CharRec.AddMissionComplete(GlobalVars.PlayerSellected, missionType == 0 ? 0 : 3 - missionType);
		// Only a dogfight ditches, and its SaveandReset below clears the flag.
		if(ScoreCalc.Ditched)
			CharRec.AddDitchDown(GlobalVars.PlayerSellected);
		if(missionType == 2)
		{
			ZenraviaScenes.NewFailedMiss = !ScoreCalcStrafing.Success();
		}
		else if(missionType == 1)
		{
			ZenraviaScenes.NewFailedMiss = !ScoreCalcBombing.WonOrNot();
		}
		else
		{
			ZenraviaScenes.NewFailedMiss = !DogfightWon;
			ScoreCalc.SaveandReset();
		}
		
		ZenraviaScenes.NewRepromand = Repromanded;
		if(Repromanded)
		{
			CharRec.AddRepromand(GlobalVars.PlayerSellected);
			ZenraviaScenes.CurrentReppCount = CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected);
			Repromanded = false;
		}
		
		MedalGet.MedalGotType = CharRec.AddMedalPoint(GlobalVars.PlayerSellected);
		int rankAfter = CharRec.GetPlayerRankInt(GlobalVars.PlayerSellected);
		ZenraviaScenes.ZenraviaState = rankAfter > rankBefore ? rankAfter : 0;
	}
    
}
