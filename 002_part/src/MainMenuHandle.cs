/*
 * Main menu handle. On start it points the shared done button at DonePressed and turns tutorial
 * mode off.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuHandle : MobileMenuHandle {
	public MobileMenuManager		menuManager = null;
	public NewspaperMenuHandle		newspaperHandle;
    public Top10Handle				topTenHandle;
	public string					rosterMenuName = string.Empty;
	public string 					newspaperName = string.Empty;
	public string					topTenName = string.Empty;
	public DelegateCallerAction 	buttonFunctionCaller;
	
	public override void StartMenu () {
		base.StartMenu();
		
		if(buttonFunctionCaller != null)
			buttonFunctionCaller.functionToCall = new System.Action(DonePressed);
			
		DogfightController.TutorialMission = false;
	}
	
	public override void EndMenu () {
		base.EndMenu ();
	}
	
	
	public virtual void DonePressed () {
		// Any result other than -1 sends the player to the top-10 menu, which is checked before
		// the newspaper. If neither is due, the roster is shown.
		if(topTenHandle != null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto) != -1)
			menuManager.ChangeMenu(topTenName);
		else
			if(newspaperHandle != null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
				menuManager.ChangeMenu(newspaperName);
			else
				menuManager.ChangeMenu(rosterMenuName);
		
	}
}
