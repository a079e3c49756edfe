/*
 * Builds the squadron roster screen: the player and each squad member become RosterItem rows,
 * which are sorted by rank and kills and written into parallel text arrays with the player's row
 * highlighted. The Continue button then picks the next scene from the current mission number,
 * routing to newspapers, the top-ten screen, special scenes or the diary. Start must load, sort
 * and display in that order, since display reads the sorted list.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class RosterMenu : MonoBehaviour
{
	
	public Color color;
	
	public int CharacterID;
	
	public TextMesh[] TextObject;
	public TextMesh[] CharacterNames;
	public TextMesh[] CharacterKM;
	public Transform[] PlayerSellectedTing;
	public TextMesh[] RepromandCount;
	
	
	public List<RosterItem> RosterItems = new List<RosterItem>();
	
	public void Start()
	{
		Training.StartedGame();
		GlobalVars.MainMenuState = 1;
		
		
		SFXSpawn.Paused = false;
		SFXSpawn.masterSFXVolume = 1;
		
		
		
		// int.Parse throws if the stored PlayerSell string is empty or not a number; CharacterID
		// is read only by Roster().
		CharacterID = int.Parse(PlayerPrefs.GetString("PlayerSell"));
		SquadronRec.LoadSavedNames();
		
		LoadRoster();
		SortRoster();
		DisplayRoster();
		
		
	}
	
	public void Update()
	{
		
	}
	
	public void OnGUI()
	{
		
	}
	
	public void ContinueButton()
	{
		bool BetaBuilder = true;
		// From mission 85 on, builds flagged as beta end at the thank-you scene before any other
		// routing.
		if(SaveLoadData.currentSaveData.MissionUpto >= 85 && GlobalVars.BetaBuild == BetaBuilder)
		{
			Application.LoadLevel("Thank you for playing");
		} else {
			NewsPaperScript.LastMission = false;
			// Mission 87 either skips the extra missions, going to the diary and jumping the
			// mission number to 92, or opens the Zenravia scenes with their special missions
			// skipped.
			if(SaveLoadData.currentSaveData.MissionUpto == 87)
			{
				if(GlobalVars.skipExtraMissions)
				{
					if(GlobalVars.BuildDevice() == buildDevices.PC)
						LoadingScript.LoadLevel("DiaryNew");
					else
						LoadingScript.LoadLevel("DiaryNewiPad");
					
					SaveLoadData.currentSaveData.MissionUpto = 92;
				}
				else
				{
					ZenraviaScenes.SkipSpecialMissions = true;
					Application.LoadLevel("ZenraviaScenes");
				}
			} else if(SaveLoadData.currentSaveData.MissionUpto == 16)
			{
				//top ten pilots checker
				Top10Pilots.CurrentTop10Stage = 1;
				// Mission 16 sets top-ten stage 1 but goes to the diary, not the top-ten scene.
				if(GlobalVars.BuildDevice() == buildDevices.PC)
					LoadingScript.LoadLevel("DiaryNew");
				else
					LoadingScript.LoadLevel("DiaryNewiPad");
			} else if(SaveLoadData.currentSaveData.MissionUpto == 31)
			{
				//newspaper level
				NewsPaperScript.NewsPaperState = 0;
				// Newspaper missions 31, 66, 98, 105, 171, 198 and 248 set states 0 to 6 in that
				// order before loading the one newspaper scene.
				Application.LoadLevel("Newspaper");
			} else if(SaveLoadData.currentSaveData.MissionUpto == 66)
			{
				//newspaper level
				NewsPaperScript.NewsPaperState = 1;
				Application.LoadLevel("Newspaper");
			} else if(SaveLoadData.currentSaveData.MissionUpto == 98)
			{
				//newspaper level
				NewsPaperScript.NewsPaperState = 2;
				Application.LoadLevel("Newspaper");
			} else if(SaveLoadData.currentSaveData.MissionUpto == 105)
			{
				//newspaper level
				NewsPaperScript.NewsPaperState = 3;
				Application.LoadLevel("Newspaper");
			} else if(SaveLoadData.currentSaveData.MissionUpto == 171)
			{
				//newspaper level
				NewsPaperScript.NewsPaperState = 4;
				Application.LoadLevel("Newspaper");
			} else if(SaveLoadData.currentSaveData.MissionUpto == 198)
			{
				//newspaper level
				NewsPaperScript.NewsPaperState = 5;
				Application.LoadLevel("Newspaper");
			} else if(SaveLoadData.currentSaveData.MissionUpto == 248)
			{
				//newspaper level
				NewsPaperScript.NewsPaperState = 6;
				Application.LoadLevel("Newspaper");
			} else if(Top10Pilots.CheckTop10() != 0)
			{
				// do top 10.
				Application.LoadLevel("Top10Pilots");
			} else {
				// Reached only when no listed mission matched and CheckTop10 returned 0;
				// CheckTop10 also stores the stage the top-ten scene reads, e.g. mission 15 gives
				// stage 2.
				if(GlobalVars.BuildDevice() == buildDevices.PC)
					LoadingScript.LoadLevel("DiaryNew");
				else
					LoadingScript.LoadLevel("DiaryNewiPad");
			}
		}
	}
	
	public void BackButton()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void LoadRoster()
	{
		// Rebuilds from scratch so repeated calls do not duplicate rows; the player row is always
		// added first.
		RosterItems = new List<RosterItem>();
		RosterItem tmpRoster= new RosterItem();

		tmpRoster.Name = CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
		tmpRoster.Rank = CharRec.GetPlayerRank(GlobalVars.PlayerSellected);
		tmpRoster.Kills = CharRec.RequestKIllCount(GlobalVars.PlayerSellected);
		// The sorting count adds the character's rankOffset to real kills; e.g. 12 kills with
		// offset 3 sorts as 15 while 12 is shown.
		tmpRoster.RankifiedKills = CharRec.RequestKIllCount(GlobalVars.PlayerSellected) + SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].rankOffset;
		tmpRoster.Missions = CharRec.TotalMissionsDone(GlobalVars.PlayerSellected);
		tmpRoster.Player = true;
		tmpRoster.Repromands = CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected);
		
		RosterItems.Add(tmpRoster);
		
		for(int i=0;i<SquadronRec.HowManyRoster();i++)
		{
			tmpRoster = new RosterItem();
			tmpRoster.Name = SquadronRec.GetSpecificName(i);
			tmpRoster.Rank = SquadronRec.GenerateSpecificRank(i);
			tmpRoster.Kills = int.Parse(SquadronRec.GetSpecificKills(i));
			tmpRoster.RankifiedKills = SquadronRec.GetSpecificHiddenKills(i) + int.Parse(SquadronRec.GetSpecificKills(i));
			tmpRoster.Missions = int.Parse(SquadronRec.GetSpecificMiss(i));
			tmpRoster.Player = false;
			tmpRoster.Repromands = 0;
			
			
			RosterItems.Add(tmpRoster);
		}
		
		
		
		
	}
	
	public void SortRoster()
	{
		RosterItems.Sort(SortItems);
	}
	
	/// <summary>
	/// Comparer for List.Sort: higher rank of RankifiedKills first, then more kills. Calling
	/// CompareTo on b rather than a gives descending order, e.g. ranks 4 for b and 2 for a give
	/// 4.CompareTo(2)=1, so a sorts after b. List.Sort is not stable, so equal rows may swap.
	/// </summary>
	public int SortItems(RosterItem a, RosterItem b)
	{
		int result = RosterMenuHandle.rankInt(b.RankifiedKills).CompareTo(RosterMenuHandle.rankInt(a.RankifiedKills));
		if (result != 0)
			return result;
		return b.Kills.CompareTo(a.Kills);
	}
	
	public void DisplayRoster()
	{
		bool IsTrue = true;
		for(int i=0;i<RosterItems.Count;i++)
		{
			// Shows at most 11 rows (indices 0 to 10); each text and marker array needs that many
			// entries, or as many as the list holds.
			if(i > 10)
				return;
						
			TextObject[i].text = RosterItems[i].Rank;
			CharacterNames[i].text = RosterItems[i].Name;
			CharacterKM[i].text = RosterItems[i].Missions + " / " + RosterItems[i].Kills;
				
			// Only the player row is tinted, marked and given reprimand letters; counts other than
			// 1 to 3 leave the mark text as set in the scene.
			if(RosterItems[i].Player == IsTrue)
			{
				TextObject[i].color = color;
				CharacterNames[i].color = color;
				CharacterKM[i].color = color;
				
				PlayerSellectedTing[i].gameObject.SetActive(true);
				
				
				if(RosterItems[i].Repromands == 1)
					RepromandCount[i].text = "R";
				else if(RosterItems[i].Repromands == 2)
					RepromandCount[i].text = "RR";
				else if(RosterItems[i].Repromands == 3)
					RepromandCount[i].text = "RRR";
			}
		}
	}
	
	public void Roster()
	{
		int HowManyRoster = SquadronRec.HowManyRoster();
		// Unsorted layout: squad members fill rows 0 to n-1 and the player takes row n, so arrays
		// need n+1 entries; it reads the player by CharacterID rather than
		// GlobalVars.PlayerSellected.
		for(int i=0;i<HowManyRoster+1;i++)
		{
			if(i < HowManyRoster)
			{
				TextObject[i].text = SquadronRec.GenerateSpecificRank(i);
				CharacterNames[i].text = SquadronRec.GetSpecificName(i);
				CharacterKM[i].text = SquadronRec.GetSpecificMiss(i) + " / " + SquadronRec.GetSpecificKills(i);
				
			} else {
				TextObject[i].color = color;
				CharacterNames[i].color = color;
				CharacterKM[i].color = color;
				
				PlayerSellectedTing[i].gameObject.SetActive(true);
				
				TextObject[i].text = CharRec.GetPlayerRank(CharacterID);
				CharacterNames[i].text = CharRec.RequestSpecificName(CharacterID);
				CharacterKM[i].text = CharRec.TotalMissionsDone(CharacterID) + " / " +  CharRec.RequestKIllCount(CharacterID);
				
				
				if(CharRec.GetRepromandsFormated(CharacterID) == 1)
					RepromandCount[i].text = "R";
				else if(CharRec.GetRepromandsFormated(CharacterID) == 2)
					RepromandCount[i].text = "RR";
				else if(CharRec.GetRepromandsFormated(CharacterID) == 3)
					RepromandCount[i].text = "RRR";
				
				
			}
		}
	}
}
