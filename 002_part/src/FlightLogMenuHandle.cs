/*
 * Builds the end-of-mission flight log. StartMenu fills the date, base and mission-type headers,
 * then picks one of three builders from Diary.GetMissionType. Each builder shows its own panel and
 * destroys the rows it made on an earlier call. It then instantiates row prefabs stacked downward
 * under list roots, fills their FlightLogFighterPilotItem texts from the matching score class, and
 * reports the outcome to SkillAjust. StartMenu calls LvlEnd.ApplyMissionResults only after the log
 * is built, and reads the promotion flag and the success text from ZenraviaScenes after that call.
 */
using UnityEngine;

using System.Collections.Generic;



[System.Serializable]
public class FlightLogMenuHandle : MobileMenuHandle
{
		public	TextMesh	missionDate;
		public	TextMesh	missionSuccessText;
		/// <summary>
		/// Colour of missionSuccessText: this one when ZenraviaScenes.NewFailedMiss is false,
		/// failTextColor when it is true.
		/// </summary>
		public	Color		successTextColor		= Color.green;
		public	Color		failTextColor			= Color.red;
	
		public	TextMesh	baseText;
		public	TextMesh 	missionTypeText;
	
	
		public	GameObject	dogfightRoot;
		public	GameObject	dogfightListObject;
		/// <summary>
		/// Vertical gap between dogfight rows in the list root's local space; row n sits at y = -n
		/// × height, so with 35 the player row is at 0 and the first ally at -35.
		/// </summary>
		public	float		dogfightListObjectHeight	= 35;
		/// <summary>
		/// Parent of every dogfight row, and rows are positioned in its local space.
		/// </summary>
		public	Transform	dogfightPioltListRoot;
		public	TextMesh	dogfightCommentsText;
		/// <summary>
		/// Rows instantiated by SetUpDogfightLog, kept so the next call can destroy them before
		/// building again.
		/// </summary>
		private	List<GameObject>	dogfightListObjectsCreated	= new List<GameObject>();
	
		public	GameObject	bombingRoot;
		public	TextMesh	bombingPilotName;
		public	TextMesh	bombingBombsDropped;
		public	TextMesh	bombingBombsCarried;
		public	TextMesh	bombingPilotStatus;
	
		public	GameObject	bombingListObject;
		/// <summary>
		/// Spacing between bombing rows; the primary and secondary lists each restart at 0 under
		/// their own root.
		/// </summary>
		public	float		bombingListObjectHeight		= 35;
		public	Transform	bombingPrimaryListRoot;
		public	Transform	bombingeSecondaryListRoot;
		/// <summary>
		/// Rows from both bombing lists, destroyed together by ClearGameObjectList on the next
		/// SetUpBombingLog.
		/// </summary>
		private	List<GameObject>	bombingListObjectsCreated		= new List<GameObject>();
	
		public	GameObject	strafeRoot;
		public	TextMesh	strafePilotName;
		public	TextMesh	strafeRoundsText;
		public	TextMesh	strafeRoundsHit;
		public	TextMesh	strafePilotStatus;
	
		public	GameObject	strafeListObject;
		/// <summary>
		/// Spacing between strafing secondary rows; the single primary row always sits at its
		/// root's origin.
		/// </summary>
		public	float		strafeListObjectHeight		= 35;
		public	Transform	strafePrimaryListRoot;
		public	Transform	strafeSecondaryListRoot;
		/// <summary>
		/// Rows from both strafing lists, destroyed at the start of the next SetUpStrafingLog.
		/// </summary>
		private	List<GameObject>	strafeListObjectsCreated	= new List<GameObject>();
	
		public	bool		medalNeeded;
	
		/// <summary>
		/// Shows the log of the mission's type from its scores, then applies the results through
		/// the same step as the PC end screen.
		/// </summary>
		public override void StartMenu()
		{
				base.StartMenu();
				// Each header is written only if its TextMesh is assigned, so a layout may leave
				// any of them out.
				if ( missionDate != null)
						missionDate.text = Diary.GetMissionDate();
				if ( baseText != null)
						baseText.text = Translator.GetMissionBase(SaveLoadData.currentSaveData.MissionUpto);
				if ( missionTypeText != null)
						missionTypeText.text = Diary.GetMissionTypeString();
		
				// Mission type 0 is a dogfight, 2 strafing, 1 bombing.
				int missionType = Diary.GetMissionType();
				// Any value other than 1 or 2, including unexpected ones, falls through to the
				// dogfight log.
				if ( missionType == 2)
						SetUpStrafingLog();
				else if ( missionType == 1)
						SetUpBombingLog();
				else
						SetUpDogfightLog();
		
				// Runs after the chosen builder has already read the scores and reported to
				// SkillAjust; the promotion and fail checks below are evaluated only after it.
				LvlEnd.ApplyMissionResults();
				// A promotion (ZenraviaState 1 to 5) is told on the officer page.
				medalNeeded = ZenraviaScenes.ZenraviaState >= 1 && ZenraviaScenes.ZenraviaState <= 5;
		
				if ( missionSuccessText != null)
				{
						// #MissionFail and #Ok are translation keys; the text and the colour both
						// follow NewFailedMiss.
						missionSuccessText.text = Translator.GetText(ZenraviaScenes.NewFailedMiss ? "#MissionFail" : "#Ok");
						missionSuccessText.color = ZenraviaScenes.NewFailedMiss ? failTextColor : successTextColor;
				}
		}
	
		public override void EndMenu()
		{
				base.EndMenu();	
		}
	
		void SetUpDogfightLog()
		{
				// Panels are switched only when all three roots are assigned; if any is missing,
				// every panel keeps its current visibility.
				if ( dogfightRoot != null && strafeRoot != null && bombingRoot != null)
				{
						dogfightRoot.SetActive(true);
						strafeRoot.SetActive(false);
						bombingRoot.SetActive(false);
				}
		
				// Destroys rows left by an earlier call, so a repeated StartMenu does not stack
				// duplicate rows.
				ClearGameObjectList(dogfightListObjectsCreated);

				if ( dogfightListObject != null && dogfightPioltListRoot != null)
				{
						// The offset starts at the list root's origin and drops by
						// dogfightListObjectHeight after each row, so rows run top to bottom: the
						// player, then ally 0, ally 1 and so on.
						float localOffset = 0;
			
						GameObject listObjectGO = Instantiate(dogfightListObject) as GameObject;
						if ( listObjectGO != null)
						{
								listObjectGO.transform.parent = dogfightPioltListRoot;
								listObjectGO.transform.localPosition = new Vector3(0,localOffset,0);
					
								FlightLogFighterPilotItem listItem = listObjectGO.GetComponent<FlightLogFighterPilotItem>();
								if ( listItem)
								{	
										// Rank plus name of the pilot at
										// GlobalVars.PlayerSellected, the same index the bombing
										// and strafing headers use.
										listItem.nameText.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " "+ CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
										listItem.killsText.text = ScoreCalc.GetPlayerKills().ToString();
										listItem.statusText.text = ScoreCalc.GetPlayerState();
										listItem.balloonsText.text = "TODO";
										
								}
								dogfightListObjectsCreated.Add(listObjectGO);
				   				localOffset -= dogfightListObjectHeight;
						}
				 
						//Add Ally logs
						int howManyAlliesInLog = Diary.HowManyAllyPilots();
						// Ally index x is passed to both Diary and ScoreCalc, so the name and the
						// kills in a row come from the same slot in each; zero allies leaves only
						// the player row.
						for ( int x = 0; x < howManyAlliesInLog; x++)
						{
								GameObject subListGO = Instantiate(dogfightListObject) as GameObject;
								if ( subListGO != null)
								{
										subListGO.transform.parent = dogfightPioltListRoot;
										subListGO.transform.localPosition = new Vector3(0,localOffset,0);
					
										FlightLogFighterPilotItem listItem = subListGO.GetComponent<FlightLogFighterPilotItem>();
										if ( listItem)
										{
												listItem.nameText.text = "TODO GET RANK " + Diary.GetPilotName(x);
												listItem.killsText.text = ScoreCalc.AllyKillsGet(x).ToString();
												listItem.statusText.text = ScoreCalc.AllyStateGetFormated(x).ToString();
												
												listItem.balloonsText.text = "TODO";
										}
										dogfightListObjectsCreated.Add(subListGO);
										localOffset -= dogfightListObjectHeight;
								}
						}
			
				}
		
				if ( dogfightCommentsText != null)
				{
						dogfightCommentsText.text = "Need to find.";
				}
		
				// Reports whether the dogfight was won; this runs even when the row prefab or root
				// is unassigned and no rows were built.
				SkillAjust.CompletedDogfight(LvlEnd.DogfightWon);
		}
	
		void SetUpBombingLog()
		{
				if ( dogfightRoot != null && strafeRoot != null && bombingRoot != null)
				{
						dogfightRoot.SetActive(false);
						strafeRoot.SetActive(false);
						bombingRoot.SetActive(true);
				}
		
				ClearGameObjectList(bombingListObjectsCreated);
		
				if ( bombingPilotName != null)
				{
						bombingPilotName.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " "+ CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
				}
		
				if ( bombingBombsDropped != null)
				{
						bombingBombsDropped.text = ScoreCalcBombing.UsedBombs.ToString();
				}
		
				if ( bombingBombsCarried != null)
				{
						bombingBombsCarried.text = ScoreCalcBombing.startingNumberOfBombs.ToString();
				}
				
				if ( bombingPilotStatus != null)
				{
						bombingPilotStatus.text = ScoreCalcBombing.GetPlayerState();
				}
		
		
				// Shared offset: the primary list counts down from 0, then the secondary block
				// resets it to 0 for its own root.
				float localOffset = 0;
		
				if ( bombingListObject != null && bombingPrimaryListRoot != null)
				{
						// One row per primary target, in the order GetPrimeData returns them.
						PrimeTargets[] primary = ScoreCalcBombing.GetPrimeData();
						for ( int x = 0; x < primary.Length; x++)
						{
								GameObject listObjectGO = Instantiate(bombingListObject) as GameObject;
								if ( listObjectGO != null)
								{
										listObjectGO.transform.parent = bombingPrimaryListRoot;
										listObjectGO.transform.localPosition = new Vector3(0,localOffset,0);
					
										FlightLogFighterPilotItem listItem = listObjectGO.GetComponent<FlightLogFighterPilotItem>();
										if ( listItem)
										{	
												if (listItem.nameText != null)
														listItem.nameText.text = Translator.GetText("#" + primary[x].Name);
								
												// The else binds to the inner if, so a present
												// killsText shows YES or NO from State, and a
												// missing one is left alone.
												if (listItem.killsText != null)
														if ( primary[x].State == true)
														listItem.killsText.text = "YES - needs trans";
												else
														listItem.killsText.text = "NO - needs trans";
												if (listItem.statusText != null)
														listItem.statusText.text = string.Empty;
								
										}
								}
								// This Add and the offset step sit outside the null check;
								// ClearGameObjectList skips any null entries.
								bombingListObjectsCreated.Add(listObjectGO);
								localOffset -= bombingListObjectHeight;
						} //end prime list
				}//end prime list 

				if ( bombingListObject != null && bombingeSecondaryListRoot != null)
				{
						localOffset = 0;
						SecTargets[] secondary = ScoreCalcBombing.GetSecondaryData();
						for ( int x = 0; x < secondary.Length; x++)
						{
								// Targets with no units are skipped without moving the offset, so
								// the rows shown stay packed: totals 3, 0, 2 give rows at 0 and
								// -35.
								if ( secondary[x].Total <= 0)
								{
										continue;
								}
								GameObject listObjectGO = Instantiate(bombingListObject) as GameObject;
								if ( listObjectGO != null)
								{
										listObjectGO.transform.parent = bombingeSecondaryListRoot;
										listObjectGO.transform.localPosition = new Vector3(0,localOffset,0);
					
										FlightLogFighterPilotItem listItem = listObjectGO.GetComponent<FlightLogFighterPilotItem>();
										if ( listItem)
										{	
						
												// Translated name with the total in brackets, and
												// kills in the kills column; a total of 4 with 1
												// killed reads name(4) and 1.
												listItem.nameText.text = 
														Translator.GetText("#" + secondary[x].Name)
														+ "(" 
														+ secondary[x].Total.ToString()
														+ ")";
							
												listItem.killsText.text = secondary[x].Killed.ToString();
								
												listItem.statusText.text = string.Empty;
								
										}
								}
								bombingListObjectsCreated.Add(listObjectGO);
								localOffset -= bombingListObjectHeight;
						} 
				}//end secondary list
			
				// Reports the win state and the secondary hits once both lists are built.
				SkillAjust.CompletedBombing(ScoreCalcBombing.WonOrNot(),ScoreCalcBombing.GetSecondryHits());
		}
	
		void SetUpStrafingLog()
		{ 
				if ( dogfightRoot != null && strafeRoot != null && bombingRoot != null)
				{
						dogfightRoot.SetActive(false);
						strafeRoot.SetActive(true);
						bombingRoot.SetActive(false);
				}
		
				ClearGameObjectList(strafeListObjectsCreated);
		
				if ( strafePilotName != null)
				{
						strafePilotName.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " "+ CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
				}
				if ( strafeRoundsText != null)
				{
						strafeRoundsText.text = ScoreCalcStrafing.GettotalShots().ToString();
				}
				if ( strafeRoundsHit != null)
				{
						// Shows 0% when shots or hits are zero, which also avoids dividing by
						// zero; otherwise 100/shots × hits is truncated by the int cast, so 40
						// shots with 10 hits gives 25% and 3 shots with 2 hits gives 66%.
						if ( ScoreCalcStrafing.GettotalShots() > 0 && ScoreCalcStrafing.GettotalHits() > 0)
						{
								int percent = (int) ((100.0f/(float)(ScoreCalcStrafing.GettotalShots()))*((float)ScoreCalcStrafing.GettotalHits()));
								strafeRoundsHit.text = percent.ToString() + "%";
						}
						else
								strafeRoundsHit.text = "0%";
				}
				if ( strafePilotStatus != null)
				{
						// Status depends only on RedCrossDamaged: zero gives the OK text, and any
						// other value gives the reprimand text.
						if ( ScoreCalcStrafing.RedCrossDamaged == 0)
								strafePilotStatus.text = "OK needs trans";
						else
								strafePilotStatus.text = "Repremanded needs trans";
				}
		
				// Shared by the primary and secondary blocks below.
				GameObject listObjectGO;
				FlightLogFighterPilotItem	listItem;
				int totalInt;
				int hitsInt;
				if ( strafeListObject != null && strafePrimaryListRoot != null)
				{
						listObjectGO = Instantiate(strafeListObject) as GameObject;
						if ( listObjectGO != null)
						{
								listObjectGO.transform.parent = strafePrimaryListRoot;
								// Only one primary row exists, so it sits at the root origin with
								// no offset.
								listObjectGO.transform.localPosition = Vector3.zero;
								strafeListObjectsCreated.Add(listObjectGO);
				
								listItem = listObjectGO.GetComponent<FlightLogFighterPilotItem>();
								if ( listItem)
								{	
										// The name shows the PrimaryTarget total in brackets, and
										// the kills column shows its hits.
										totalInt = ScoreCalcStrafing.GetTotalInt(ScoreCalcStrafing.PrimaryTarget);
										hitsInt = ScoreCalcStrafing.GetHitsInt(ScoreCalcStrafing.PrimaryTarget);
										if ( listItem.nameText != null)
												listItem.nameText.text = ScoreCalcStrafing.GetPrimary()+" ("+totalInt+")";
										if ( listItem.killsText != null)
												listItem.killsText.text = hitsInt.ToString();
										// Unlike the header percentage, this one is rounded by the
										// "#." format rather than truncated: 2 hits of 3 is 66.67,
										// shown as 67%.
										if ( listItem.statusText != null)
												if ( hitsInt == 0)
												listItem.statusText.text = "0%";
												else
												listItem.statusText.text = (100.0f/(float)totalInt*(float)hitsInt).ToString("#.")+"%";
								}
						}
				}
				if ( strafeListObject != null && strafeSecondaryListRoot != null)
				{
						float localOffset = 0;
						// One row per entry from GetSecondaryTargets; the offset steps after every
						// entry, even when a row fails to instantiate.
						EnemyTypes[] secondaryList = ScoreCalcStrafing.GetSecondaryTargets();
						// Strafing rows are added to strafeListObjectsCreated, so
						// ClearGameObjectList removes them on a repeat call.
						for ( int x = 0; x < secondaryList.Length; x++)
						{
								listObjectGO = Instantiate(strafeListObject) as GameObject;
								if ( listObjectGO != null)
								{
										listObjectGO.transform.parent = strafeSecondaryListRoot;
										strafeListObjectsCreated.Add(listObjectGO);
										listObjectGO.transform.localPosition = new Vector3(0,localOffset,0);
					
										listItem = listObjectGO.GetComponent<FlightLogFighterPilotItem>();
										if ( listItem)
										{	
												totalInt = ScoreCalcStrafing.GetTotalInt(secondaryList[x]);
												hitsInt = ScoreCalcStrafing.GetHitsInt(secondaryList[x]);
														listItem.nameText.text = ScoreCalcStrafing.GetSecondaryName(secondaryList[x])+"("+totalInt+")";
														listItem.killsText.text = hitsInt.ToString();
													if ( hitsInt == 0)
														listItem.statusText.text = "0%";
													else
														listItem.statusText.text = (100.0f/(float)totalInt*(float)hitsInt).ToString("#.")+"%";
										}		
								}
								localOffset -= strafeListObjectHeight;
						}
				}				
		
				// Reports overall success, the secondary hit percentage and the player's current
				// health once both lists exist.
				SkillAjust.CompletedStrafing(ScoreCalcStrafing.Success(),ScoreCalcStrafing.OverallSecondryPercent(),ScoreCalcStrafing.CurrentHealth);
		}
	
	
	
		/// <summary>
		/// Destroys each non-null object, then empties the list. Unity applies Destroy at the end
		/// of the frame, so old rows remain visible until then alongside the new ones.
		/// </summary>
		void ClearGameObjectList(List<GameObject> goList)
		{
				for ( int x = 0; x < goList.Count; x++)
				{
						if ( goList[x] != null)
						{
								Destroy(goList[x]);
						}
				}
				goList.Clear();
		}
		
}
