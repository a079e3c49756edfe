/*
 * Shows the top-ten pilots table at set points in the campaign. CheckTop10 turns the current
 * mission number into a stage and stores it in the shared static CurrentTop10Stage; Start then
 * merges that stage's preset pilots with the player, the living squad and dead members, sorts them
 * by kills and fills ten rows, crossing out the dead. Stage 0 leaves the table as set in the
 * scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Top10Pilots : MonoBehaviour
{
	
	public TextMesh[] NameMeshes;
	public TextMesh[] KillsMeshes;
	
	public Transform[] CrossedOut;
	
	string[] CurrentNames;
	int[] CurrentKills;
	bool[] CurrentAllive;
	
	string[] PilotNames;
	int[] PilotKills;
	bool[] PilotAllive;
	
	string[] PlayerPilotNames;
	int[] PlayerPilotKills;
	bool[] PlayerPilotAllive;
	
	public string[] PlayerNames;
	public int[] PlayerKills;
	public bool[] PlayerState;
	
	/// <summary>
	/// Static so it survives the scene load; set by CheckTop10 and by the roster's mission-16
	/// branch, read by Start, with 0 meaning no table.
	/// </summary>
	[NonSerialized]
	public static int CurrentTop10Stage = 0;
	
	public List<Top10List> Top10Lists = new List<Top10List>();
	
	public static int CheckTop10()
	{
		// Only these 32 exact mission numbers give a stage, numbered 1 to 32 in order; e.g.
		// mission 29 gives 4, mission 30 gives 0.
		if(SaveLoadData.currentSaveData.MissionUpto == 7){
			CurrentTop10Stage = 1;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 15){
			CurrentTop10Stage = 2;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 23){
			CurrentTop10Stage = 3;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 29){
			CurrentTop10Stage = 4;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 37){
			CurrentTop10Stage = 5;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 43){
			CurrentTop10Stage = 6;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 53){
			CurrentTop10Stage = 7;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 62){
			CurrentTop10Stage = 8;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 70){
			CurrentTop10Stage = 9;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 77){
			CurrentTop10Stage = 10;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 85){
			CurrentTop10Stage = 11;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 88){
			CurrentTop10Stage = 12;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 96){
			CurrentTop10Stage = 13;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 110){
			CurrentTop10Stage = 14;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 118){
			CurrentTop10Stage = 15;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 127){
			CurrentTop10Stage = 16;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 135){
			CurrentTop10Stage = 17;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 143){
			CurrentTop10Stage = 18;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 148){
			CurrentTop10Stage = 19;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 154){
			CurrentTop10Stage = 20;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 162){
			CurrentTop10Stage = 21;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 167){
			CurrentTop10Stage = 22;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 174){
			CurrentTop10Stage = 23;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 180){
			CurrentTop10Stage = 24;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 187){
			CurrentTop10Stage = 25;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 195){
			CurrentTop10Stage = 26;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 201){
			CurrentTop10Stage = 27;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 209){
			CurrentTop10Stage = 28;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 216){
			CurrentTop10Stage = 29;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 223){
			CurrentTop10Stage = 30;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 231){
			CurrentTop10Stage = 31;
		}else if(SaveLoadData.currentSaveData.MissionUpto == 237){
			CurrentTop10Stage = 32;
		}else{
			CurrentTop10Stage = 0;
		}
		return CurrentTop10Stage;
	}
	
	public virtual void Start ()
	{
	bool isTRUE = true;
		if(CurrentTop10Stage != 0){
			List<CharacterInList> PilotSettings = new List<CharacterInList>();
			
			// Stage n uses list n-1, so Top10Lists needs at least as many entries as the stage;
			// this is that list object itself, so pilots added below go into it.
			PilotSettings = Top10Lists[(CurrentTop10Stage-1)].charactersInList;
			
			
			CharacterInList Mainpilot = new CharacterInList();
			
			Mainpilot.name = CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
			Mainpilot.dead = false;
			// The player is always listed alive, with real kills and no rank offset.
			Mainpilot.kills = CharRec.RequestKIllCount(GlobalVars.PlayerSellected);
			
			PilotSettings.Add(Mainpilot);
			
			for(int i = 0;i < SquadronRec.HowManyRoster();i++){
				
				CharacterInList Squadronpilot = new CharacterInList();
				
				Squadronpilot.name = SquadronRec.GetSpecificName(i);
				Squadronpilot.dead = false;
				Squadronpilot.kills = int.Parse(SquadronRec.GetSpecificKills(i));

				PilotSettings.Add(Squadronpilot);
				
			}
			
			
			// Dead roster members and players come from the save data and are marked dead for the
			// cross-out.
			for(int i = 0;i < SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers.Count;i++){

				CharacterInList Deadpilot = new CharacterInList();

				Deadpilot.name = SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers[i].name;
				Deadpilot.dead = true;
				Deadpilot.kills = SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers[i].kills;

				PilotSettings.Add(Deadpilot);
				
			}
			
			
			bool sortedSettings = false;
			
			// Bubble sort, descending by kills: passes swap adjacent out-of-order pairs until a
			// pass makes no swap. Equal kills never swap, so ties keep insertion order: preset,
			// player, squad, dead. E.g. kills 3, 7, 5 become 7, 5, 3 in one pass, and a second
			// pass confirms no swaps remain.
			while(!sortedSettings){
				
				sortedSettings = true;
				
				for(int i = 1;i < PilotSettings.Count;i++){

					if(PilotSettings[(i-1)].kills < PilotSettings[(i)].kills){

						sortedSettings = false;

						CharacterInList Store = PilotSettings[(i)];
						PilotSettings[(i)] = PilotSettings[(i-1)];
						PilotSettings[(i-1)] = Store;
						
					}
					
				}
				
			}
			
			
			// Always fills exactly ten rows, so the mesh and cross-out arrays need ten entries;
			// rows past the pilot count are blanked and uncrossed.
			for(int i = 0;i < 10;i++){
				if(PilotSettings.Count > i){
					NameMeshes[i].text = PilotSettings[i].name;
					KillsMeshes[i].text = PilotSettings[i].kills.ToString();

					if(PilotSettings[i].dead == isTRUE){
						CrossedOut[i].gameObject.SetActive(true);
					}else{
						CrossedOut[i].gameObject.SetActive(false);
					}

				}else{
					NameMeshes[i].text = string.Empty; //can't do null
					KillsMeshes[i].text = string.Empty; //can't do null
					CrossedOut[i].gameObject.SetActive(false);
				}
			}
			
			
		}
		
		
	}
	
	public virtual void Update ()
	{
		
	}
	
	/// <summary>
	/// True continues to the diary through the loading scene; false returns to the main menu.
	/// </summary>
	public virtual void Top10ButtonDown (bool OknotBack)
	{
		
	bool isTRUE = true;
		
		if(OknotBack == isTRUE){
			
			LoadingScript.LoadLevel("DiaryNew");
			
		}else{
			
			Application.LoadLevel("MainMenu");
			
		}
		
	}
	
	public virtual void Main ()
	{
	}
	
}
