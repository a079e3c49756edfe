/*
 * Runs a staged in-menu tutorial whose progress is the static TutorialStage: AddedNewPilot sets it
 * to 1, CompletedTraining to 2 and StartedGame to 999, and each change is written to SaveLoadData
 * and saved. SettupTutorial hides every prompt object and restores the stage from the save. Update
 * reads the public static fields TutorialMenuOpen, StatEnterOpen and FailledTraining together with
 * the stage, and maps them to a TutorialStates value. TutorialUpdate then redraws the prompt
 * objects, but only when that value or StatEnterOpen has changed. While GlobalVars.MainMenuState
 * is 1 or 2, every prompt stays hidden.
 */
using UnityEngine;
using System;

[Serializable]
public class Training : MonoBehaviour
{

	/// <summary>
	/// Shown in most tutorial states and moved along z: 260 when reset, and 120 or 140 depending on
	/// the state.
	/// </summary>
	public Transform ZenraviaInstance1;

	[NonSerialized]
	public static bool TutorialActive = true;

	[NonSerialized]
	public static int TutorialStage = 0;
	
	[NonSerialized]
	public static MenuOpen TutorialMenuOpen;
	[NonSerialized]
	public static bool FailledTraining = false;
	[NonSerialized]
	public static TutorialStates CurrentTutorialState;
	/// <summary>
	/// State last drawn by TutorialUpdate; it starts at InActive, a value Update never assigns, so
	/// the first call always redraws.
	/// </summary>
	private TutorialStates lastTutorialState = TutorialStates.InActive;
	
	public Transform ClickAddPilot;
	public Transform ClickAddPilotArrow;
	public Transform EnterPilotName;
	public Transform EnterPilotNameArrow;
	public Transform EnterPilotStatsArrow;
	public Transform NewPilotStats;
	public Transform NewPilotStatsArrow;
	public Transform TrainingPilotClick;
	public Transform TrainingPilotClickArrow;
	public Transform TrainingPilotSellect;
	public Transform TrainingPilotSellectArrow;
	public Transform TrainingPilotClickFailed;
	public Transform TrainingPilotStarting;
	public Transform TrainingPilotStartingArrow;
	public Transform TrainingPilotGo;
	public Transform TrainingPilotGoArrow;

	[NonSerialized]
	public static bool StatEnterOpen = false;
	/// <summary>
	/// StatEnterOpen as it was at the last redraw; TutorialUpdate compares the two to detect a
	/// change.
	/// </summary>
	public bool ExpectedStatEnterOpen = false;
	
	public TextMesh TutorialText1;
	public TextMesh TutorialText2;
	public TextMesh TutorialText3;

	

	/// <summary>
	/// Moves to stage 1 from any stage but 1, 2 or 999, saves, and sets TutorialMenuOpen to
	/// MainMenuSellectedItem so the next Update picks StartTraining; e.g. stage 0 becomes 1, while
	/// at stage 2 the call does nothing.
	/// </summary>
	public static void AddedNewPilot (){
	
		if(TutorialStage != 999 && TutorialStage != 2 && TutorialStage != 1){
		
			TutorialStage = 1;
			// Kept equal to TutorialStage because SettupTutorial restores the stage from this
			// saved value.
			SaveLoadData.currentSaveData.TutorialProgress = 1;
			print("REC");
			SaveLoadData.SaveCurrentData();
			TutorialMenuOpen = MenuOpen.MainMenuSellectedItem;
		
		}
	
	}
	
	/// <summary>
	/// Moves to stage 2 from any stage but 2 or 999, so it can also jump straight from 0; repeated
	/// calls after that neither rewrite nor save.
	/// </summary>
	public static void CompletedTraining (){
			
		if(TutorialStage != 999  && TutorialStage != 2 ){
			
			TutorialStage = 2;
			SaveLoadData.currentSaveData.TutorialProgress = 2;
			print("REC");
			SaveLoadData.SaveCurrentData();
				
		}
		
	}
	
	/// <summary>
	/// From any stage but 999, creates a pilot through CharRec with fixed values, records a passed
	/// tutorial, stores 999 and turns the tutorial off; later calls do nothing while the stage
	/// stays 999.
	/// </summary>
	public static void StartedGame (){
		if(TutorialStage != 999){

			TutorialStage = 999;
			CharRec.CreateNewPilot("Waldo P Barnstormer",1,1,1,1);
			CharRec.PassedTutorial(1);
			SaveLoadData.currentSaveData.TutorialProgress = 999;
			print("REC");
			SaveLoadData.SaveCurrentData();
			TutorialActive = false;
			
		}
	
	}
	
	/// <summary>
	/// Hides every prompt, then loads TutorialStage from the save; until this runs, Update works
	/// from the static value, which starts at 0. TutorialActive ends up true for any stage but 999.
	/// </summary>
	public virtual void SettupTutorial ()
	{
		
		SetActiveGuarded(this.ZenraviaInstance1.gameObject, false);
		SetActiveGuarded(this.ClickAddPilot.gameObject, false);
		SetActiveGuarded(this.ClickAddPilotArrow.gameObject, false);
		SetActiveGuarded(this.EnterPilotName.gameObject, false);
		SetActiveGuarded(this.EnterPilotNameArrow.gameObject, false);
		SetActiveGuarded(this.EnterPilotStatsArrow.gameObject, false);
		SetActiveGuarded(this.NewPilotStats.gameObject, false);
		SetActiveGuarded(this.NewPilotStatsArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotClick.gameObject, false);
		SetActiveGuarded(this.TrainingPilotClickArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotSellect.gameObject, false);
		SetActiveGuarded(this.TrainingPilotSellectArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotClickFailed.gameObject, false);
		SetActiveGuarded(this.TrainingPilotStarting.gameObject, false);
		SetActiveGuarded(this.TrainingPilotStartingArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotGo.gameObject, false);
		SetActiveGuarded(this.TrainingPilotGoArrow.gameObject, false);
		
		TutorialStage = SaveLoadData.currentSaveData.TutorialProgress;
		print (TutorialStage);
		
		if(TutorialStage != 999){
			TutorialActive = true;
		}else{
			TutorialActive = false;
		}
		
	}
	
	
	/// <summary>
	/// Each frame, either hides everything (main menu states 1 and 2) or chooses
	/// CurrentTutorialState and hands off to TutorialUpdate.
	/// </summary>
	public virtual void Update ()
	{

			if(GlobalVars.MainMenuState == 2 || GlobalVars.MainMenuState == 1){
				
				SetActiveGuarded(this.ZenraviaInstance1.gameObject, false);
				SetActiveGuarded(this.ClickAddPilot.gameObject, false);
				SetActiveGuarded(this.EnterPilotStatsArrow.gameObject, false);
				SetActiveGuarded(this.ClickAddPilotArrow.gameObject, false);
				SetActiveGuarded(this.EnterPilotName.gameObject, false);
				SetActiveGuarded(this.EnterPilotNameArrow.gameObject, false);
				SetActiveGuarded(this.NewPilotStats.gameObject, false);
				SetActiveGuarded(this.NewPilotStatsArrow.gameObject, false);
				SetActiveGuarded(this.TrainingPilotClick.gameObject, false);
				SetActiveGuarded(this.TrainingPilotClickArrow.gameObject, false);
				SetActiveGuarded(this.TrainingPilotSellect.gameObject, false);
				SetActiveGuarded(this.TrainingPilotSellectArrow.gameObject, false);
				SetActiveGuarded(this.TrainingPilotClickFailed.gameObject, false);
				SetActiveGuarded(this.TrainingPilotStarting.gameObject, false);
				SetActiveGuarded(this.TrainingPilotStartingArrow.gameObject, false);
				SetActiveGuarded(this.TrainingPilotGo.gameObject, false);
				SetActiveGuarded(this.TrainingPilotGoArrow.gameObject, false);
				
				// Because Update never assigns InActive, resetting to it makes TutorialUpdate
				// redraw as soon as the menu state leaves 1 or 2.
				lastTutorialState = TutorialStates.InActive;
				
			}else{
				
				// Checked top to bottom; e.g. MainMenu at stage 1 with FailledTraining false gives
				// TrainingClick, and with it true gives TrainingClickFailed.
				if(TutorialMenuOpen == MenuOpen.MainMenu && TutorialStage == 0){
				
					CurrentTutorialState = TutorialStates.AddPilotClick;
				
				}else if(TutorialMenuOpen == MenuOpen.AddPilotName && TutorialStage == 0){
				
					CurrentTutorialState = TutorialStates.AddPilotName;
				
				}else if(TutorialMenuOpen == MenuOpen.AddPilotStats && TutorialStage == 0){
				
					CurrentTutorialState = TutorialStates.AddPilotStats;
				
				}else if(TutorialMenuOpen == MenuOpen.MainMenu && TutorialStage == 1){

					if(FailledTraining == true){
					
						CurrentTutorialState = TutorialStates.TrainingClickFailed;
					
					}else{
					
						CurrentTutorialState = TutorialStates.TrainingClick;
					
					}
				
				}else if(TutorialMenuOpen == MenuOpen.MainMenuSellectedItem && TutorialStage == 1){
				
					CurrentTutorialState = TutorialStates.StartTraining;
				
				}else if(TutorialMenuOpen == MenuOpen.MainMenu && TutorialStage == 2){
				
					CurrentTutorialState = TutorialStates.JoinSquadronP1;
				
				}else if(TutorialMenuOpen == MenuOpen.MainMenuSellectedItem && TutorialStage == 2){
				
					CurrentTutorialState = TutorialStates.JoinSquadronP2;
				
				}else{
					
					// Any other pairing, including every menu at stage 999, lands here: nothing is
					// drawn and TutorialActive is cleared.
					CurrentTutorialState = TutorialStates.Done;
					
					TutorialActive = false;
					
				}
				
				TutorialUpdate();
				
			}

}
	
	/// <summary>
	/// Hides all prompts, parks ZenraviaInstance1 at z 260, then enables the objects for the
	/// current state and records what it drew.
	/// </summary>
	private void TutorialUpdate (){
	
		// StatEnterOpen is compared as well, because AddPilotName draws differently depending on
		// it while the state itself stays the same.
		if(lastTutorialState == CurrentTutorialState && StatEnterOpen == ExpectedStatEnterOpen){
			return;
		}
		
		SetActiveGuarded(this.ZenraviaInstance1.gameObject, false);
		
		int Off = 260;
		// States that set no z of their own (AddPilotName, AddPilotStats, Done) keep this 260.
		this.ZenraviaInstance1.position = new Vector3(ZenraviaInstance1.position.x,ZenraviaInstance1.position.y,Off);
		
		SetActiveGuarded(this.EnterPilotStatsArrow.gameObject, false);
		SetActiveGuarded(this.ClickAddPilot.gameObject, false);
		SetActiveGuarded(this.ClickAddPilotArrow.gameObject, false);
		SetActiveGuarded(this.EnterPilotName.gameObject, false);
		SetActiveGuarded(this.EnterPilotNameArrow.gameObject, false);
		SetActiveGuarded(this.NewPilotStats.gameObject, false);
		SetActiveGuarded(this.NewPilotStatsArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotClick.gameObject, false);
		SetActiveGuarded(this.TrainingPilotClickArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotSellect.gameObject, false);
		SetActiveGuarded(this.TrainingPilotSellectArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotClickFailed.gameObject, false);
		SetActiveGuarded(this.TrainingPilotStarting.gameObject, false);
		SetActiveGuarded(this.TrainingPilotStartingArrow.gameObject, false);
		SetActiveGuarded(this.TrainingPilotGo.gameObject, false);
		SetActiveGuarded(this.TrainingPilotGoArrow.gameObject, false);
		
		switch(CurrentTutorialState){
			
			case TutorialStates.AddPilotClick :
			
				int FOff = 120;
				this.ZenraviaInstance1.position = new Vector3(ZenraviaInstance1.position.x,ZenraviaInstance1.position.y,FOff);
				SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
				SetActiveGuarded(this.ClickAddPilot.gameObject, true);
				SetActiveGuarded(this.ClickAddPilotArrow.gameObject, true);
			
				break;
			
			// ZenraviaInstance1 is shown at z 260; StatEnterOpen true shows the stats prompt with
			// both stats arrows, false shows the name prompt with its arrow.
			case TutorialStates.AddPilotName :

				if(StatEnterOpen == true){
				
					SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
					SetActiveGuarded(this.NewPilotStats.gameObject, true);
					SetActiveGuarded(this.NewPilotStatsArrow.gameObject, true);
					SetActiveGuarded(this.EnterPilotName.gameObject, false);
					SetActiveGuarded(this.EnterPilotNameArrow.gameObject, false);
					SetActiveGuarded(this.EnterPilotStatsArrow.gameObject, true);
				
				}else{
				
					SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
					SetActiveGuarded(this.NewPilotStats.gameObject, false);
					SetActiveGuarded(this.NewPilotStatsArrow.gameObject, false);
					SetActiveGuarded(this.EnterPilotName.gameObject, true);
					SetActiveGuarded(this.EnterPilotStatsArrow.gameObject, false);
					SetActiveGuarded(this.EnterPilotNameArrow.gameObject, true);
				
				}
			
				break;
			
			// Only the stats prompt and its arrow appear here; ZenraviaInstance1 stays hidden.
			case TutorialStates.AddPilotStats :
			
				SetActiveGuarded(this.NewPilotStats.gameObject, true);
				SetActiveGuarded(this.NewPilotStatsArrow.gameObject, true);
			
				break;
				
			case TutorialStates.TrainingClick :
			
				SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
				int Pff = 140;
				this.ZenraviaInstance1.position = new Vector3(ZenraviaInstance1.position.x,ZenraviaInstance1.position.y,Pff);
			
				// A TutorialsComplete of 0, 1 or 2 shows the click prompt and its arrow; any other
				// value leaves only ZenraviaInstance1 shown at z 140.
				if(SaveLoadData.currentSaveData.TutorialsComplete == 0){
					SetActiveGuarded(this.TrainingPilotClick.gameObject, true);
					SetActiveGuarded(this.TrainingPilotClickArrow.gameObject, true);
					
				}
				if(SaveLoadData.currentSaveData.TutorialsComplete == 1){
					SetActiveGuarded(this.TrainingPilotClick.gameObject, true);
					SetActiveGuarded(this.TrainingPilotClickArrow.gameObject, true);
					
				}
				if(SaveLoadData.currentSaveData.TutorialsComplete == 2){
					SetActiveGuarded(this.TrainingPilotClick.gameObject, true);
					SetActiveGuarded(this.TrainingPilotClickArrow.gameObject, true);
					
				}
				
				
				break;
				
			case TutorialStates.StartTraining :
				
				int QOff = 140;
				this.ZenraviaInstance1.position = new Vector3(ZenraviaInstance1.position.x,ZenraviaInstance1.position.y,QOff);
				SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
				SetActiveGuarded(this.TrainingPilotSellect.gameObject, true);
				SetActiveGuarded(this.TrainingPilotSellectArrow.gameObject, true);
				
				break;
				
			// Shows the failure text together with the same arrow that TrainingClick uses.
			case TutorialStates.TrainingClickFailed :
				
				int ROff = 140;
				this.ZenraviaInstance1.position = new Vector3(ZenraviaInstance1.position.x,ZenraviaInstance1.position.y,ROff);
				SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
				SetActiveGuarded(this.TrainingPilotClickFailed.gameObject, true);
				SetActiveGuarded(this.TrainingPilotClickArrow.gameObject, true);
				
				break;
				
			case TutorialStates.JoinSquadronP1 :
				
				int BOff = 140;
				this.ZenraviaInstance1.position = new Vector3(ZenraviaInstance1.position.x,ZenraviaInstance1.position.y,BOff);
				SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
				SetActiveGuarded(this.TrainingPilotStarting.gameObject, true);
				SetActiveGuarded(this.TrainingPilotStartingArrow.gameObject, true);
				
				break;
				
			case TutorialStates.JoinSquadronP2 :
				
				int POff = 140;
				this.ZenraviaInstance1.position = new Vector3(ZenraviaInstance1.position.x,ZenraviaInstance1.position.y,POff);
				SetActiveGuarded(this.ZenraviaInstance1.gameObject, true);
				SetActiveGuarded(this.TrainingPilotGo.gameObject, true);
				SetActiveGuarded(this.TrainingPilotGoArrow.gameObject, true);
				
				break;
				
			// After the reset above, Done leaves every prompt hidden.
			case TutorialStates.Done :
				
				break;
			
		}

				
		// Storing both values lets the check at the top skip later frames until something changes.
		lastTutorialState = CurrentTutorialState;
		ExpectedStatEnterOpen = StatEnterOpen;
		
	}
	
	/// <summary>
	/// Skips null targets, and calls SetActive only when activeSelf differs, so the repeated hiding
	/// in Update leaves objects that are already hidden untouched.
	/// </summary>
	private void SetActiveGuarded (GameObject target, bool setActive){
		if(target != null){
			if (target.activeSelf != setActive){
			target.SetActive(setActive);
			}
		}
	}
	
	public Training ()
	{
	}

	public virtual void Main ()
	{
	}


}
