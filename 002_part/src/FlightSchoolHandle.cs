/*
 * Drives the flight school screen. On start it rebuilds the pilot buttons through
 * PilotListManager, clears the tutorial-mission flag and starts this menu's tutorial section.
 * Pilot buttons call PilotSelected, which checks four selector buttons in order (delete, view,
 * training, join) and acts on the first one that is selected.
 */
using UnityEngine;


[System.Serializable]
public class FlightSchoolHandle : MobileMenuHandle
{
		public	PilotListManager		pilotManager;
		public 	MobileMenuManager		mobileMenuManager;
		public	string				mainMenu			= string.Empty;
		public	string				viewPilot			= string.Empty;
		public	MobileButtonSelectedAction	deletePilotSelecter;
		public	MobileButtonSelectedAction	viewPilotSelecter;
		public	MobileButtonSelectedAction	beginTrainingSelecter;
		public	MobileButtonSelectedAction	joinSquadrenSelecter;
	
		public override void StartMenu()
		{
				base.StartMenu();
		
				SetUpPilots();
		
				DogfightController.TutorialMission = false;
		
				if ( mobileMenuManager != null)
				{
						mobileMenuManager.StartTutorialSection(menuName);
				}
		}
	
		public override void EndMenu()
		{
				base.EndMenu();	
		}
		void SetUpPilots()
		{
				if ( pilotManager != null)
				{
						pilotManager.SetUpPilots();
				}
		}
	
		public virtual void PilotSelected(int pilotID)
		{
				// Returns if any selector is unassigned, so a press does nothing on a partly wired
				// screen.
				if ( deletePilotSelecter == null || viewPilotSelecter == null || beginTrainingSelecter == null || joinSquadrenSelecter == null)
				{
						return;
				}
		
				if ( deletePilotSelecter.selected)
				{
						// Delete rebuilds the board at once and saves, so the removed pilot's
						// button disappears immediately.
						CharRec.RemovePilot(pilotID);
						pilotManager.SetUpPilots();
						SaveLoadData.SaveCurrentData();
						Debug.Log("refesh the pilots list.");
				}
				else if ( viewPilotSelecter.selected)
				{
						GlobalVars.PlayerSellected = pilotID;
						mobileMenuManager.ChangeMenu(viewPilot);
						Debug.Log("Go to the view pilot");
				}
				else if ( beginTrainingSelecter.selected)
				{
						GlobalVars.PlayerSellected = pilotID;
						// Training stores the pilot both in GlobalVars and in PlayerPrefs under
						// PlayerSell, resets TutorialsComplete to 0, loads the dogfight scene in
						// tutorial mode and then saves.
						PlayerPrefs.SetString("PlayerSell",pilotID.ToString());
						SaveLoadData.currentSaveData.TutorialsComplete = 0;
						DogfightController.TutorialMission = true;
						LoadingScript.LoadLevel("DogfightPrefabTestMobile");
						ZenraviaScenes.TutorialEngaged = true;
						SaveLoadData.SaveCurrentData();
				}
				else if ( joinSquadrenSelecter.selected && CharRec.RequestMissDog(pilotID) != 999)
				{
						SquadronRec.CreateNewRoster();
						GlobalVars.PlayerSellected = pilotID;
						mobileMenuManager.ChangeMenu(mainMenu);
						Debug.Log("Go to the main menu");
				}
		
				return;
		}
}
