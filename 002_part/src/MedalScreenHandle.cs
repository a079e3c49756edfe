/*
 * Medal screen handle. On start it points the shared done button at DonePressed and has the medal
 * hand set up and start moving.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class MedalScreenHandle : MobileMenuHandle {
	public MedalHandHandler 		medalManager;
	public NewspaperMenuHandle		newspaperHandle;
    public Top10Handle				topTenHandle;
	public MobileMenuManager		menuManager;
	public string					rosterMenuName = string.Empty;
	public string 					newspaperName = string.Empty;
	public string					topTenName = string.Empty;
	public DelegateCallerAction 	buttonFunctionCaller;
	
	public override void StartMenu () {
		base.StartMenu();
		
		if(buttonFunctionCaller != null)
			buttonFunctionCaller.functionToCall = new System.Action(DonePressed);
		
		if(medalManager != null) {
			// SetupHand must come first, because it resets the state to WAITING and would undo
			// SetStartMovement.
			medalManager.SetupHand();
			medalManager.SetStartMovement();
		}
	}
	
	public override void EndMenu () {
		base.EndMenu ();
	}
	
	/// <summary>
	/// Top 10 takes priority, then the newspaper, then the roster. The medal type is cleared, as
	/// the PC medal scene does when it leaves.
	/// </summary>
	public virtual void DonePressed () {
		// Cleared before routing, so it happens even when no menu manager is assigned.
		MedalGet.MedalGotType = MedalGet.MedalGotTypes.none;
		// Without braces this check governs the whole if/else chain below, so no menu change
		// happens without a manager.
		if(menuManager != null)
		if(topTenHandle != null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto) != -1)
			menuManager.ChangeMenu(topTenName);
		else
			if(newspaperHandle != null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
				menuManager.ChangeMenu(newspaperName);
			else
				menuManager.ChangeMenu(rosterMenuName);
	}
}
