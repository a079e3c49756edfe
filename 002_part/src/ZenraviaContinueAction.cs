/*
 * Leaves the zenravia screen. While a tutorial is engaged it advances one step, the same way the
 * No button does, and then clears the tutorial flag. Otherwise it reads the ZenraviaState that
 * ZenraviaMenuHandle set. States 1-5 and 7-11 take the top ten, newspaper or roster route, and
 * state 6 removes the selected pilot. Any other state does nothing.
 */
using System;
using UnityEngine;



[Serializable]
public class ZenraviaContinueAction : BaseAction
{
	public MobileMenuManager menuManager;
	public NewspaperMenuHandle newspaperHandle;
	public Top10Handle topTenHandle;
	
	public string flightSchoolMenuName =  "Flight School";
	/// <summary>
	/// Defaults to the same menu as flightSchoolMenuName unless set in the inspector.
	/// </summary>
	public string rosterMenuName =  "Flight School";
	public string newspaperName = string.Empty;
	public string topTenName = string.Empty;
	
	public ZenraviaContinueAction ()
	{
	}
	
	/// <summary>
	/// Chooses the screen after the commanding officer scene from the tutorial progress or from
	/// ZenraviaState.
	/// </summary>
	public override void OnAction()
	{
		{
			if(ZenraviaScenes.TutorialEngaged)
			{
				if(SaveLoadData.currentSaveData.TutorialsComplete ==0)
				{
					SaveLoadData.currentSaveData.TutorialsComplete ++;
					LoadingScript.LoadLevel("StrafeTest");
					// This true is overwritten below, so every tutorial branch ends with
					// TutorialEngaged false.
					ZenraviaScenes.TutorialEngaged = true;
				}else if(SaveLoadData.currentSaveData.TutorialsComplete ==1)
				{
					SaveLoadData.currentSaveData.TutorialsComplete ++;
					LoadingScript.LoadLevel("Bombing");
					ZenraviaScenes.TutorialEngaged = true;
				}else if(SaveLoadData.currentSaveData.TutorialsComplete ==2)
				{
					SaveLoadData.currentSaveData.TutorialsComplete = 999;
					if(menuManager!=null)
					{
						menuManager.ChangeMenu(flightSchoolMenuName);
					}
				}
				
				// Runs after every tutorial step, including an unmatched counter such as 999.
				ZenraviaScenes.TutorialEngaged = false;
				SaveLoadData.SaveCurrentData();
			}else if(ZenraviaScenes.ZenraviaState >=1 && ZenraviaScenes.ZenraviaState <=5)
			{
				// A top ten takes precedence over the newspaper; -1 means none.
				if(topTenHandle !=null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto)!=-1)
				{
					menuManager.ChangeMenu(topTenName);
				}else{
					if(newspaperHandle !=null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
					{
						menuManager.ChangeMenu(newspaperName);
					}else{
						menuManager.ChangeMenu(rosterMenuName);
					}
				}
			}else if(ZenraviaScenes.ZenraviaState == 6) // REMOVE  PILOT MOVE TO FLIGHT SCHOOL
			{
				// State 6 removes the selected pilot, saves and returns to flight school.
				CharRec.RemovePilot(GlobalVars.PlayerSellected);
				SaveLoadData.SaveCurrentData();
				menuManager.ChangeMenu(flightSchoolMenuName);
			}else if(ZenraviaScenes.ZenraviaState >=7 && ZenraviaScenes.ZenraviaState <=11) // WARNINGS
			{
				if(topTenHandle !=null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto)!=-1)
				{
					menuManager.ChangeMenu(topTenName);
				}else{
					if(newspaperHandle !=null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
					{
						menuManager.ChangeMenu(newspaperName);
					}else{
						menuManager.ChangeMenu(rosterMenuName);
					}
				}
			}
		}
	}
}
