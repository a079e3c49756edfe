/*
 * Handles the yes and no buttons on the zenravia screen, acting only while a tutorial is engaged.
 * TutorialsComplete is the tutorial step: 0, 1 or 2. Yes loads the scene for the current step
 * without advancing. No skips the step by advancing the counter and loading the next scene;
 * skipping step 2 sets the counter to 999 and goes to flight school. Both paths save afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileZenraviaYesNoAction : BaseAction
{
	public bool isYesButton;
	
	public MobileMenuManager menuManager;
	
	public string flightSchoolMenuName =  "Flight School";
	
	public MobileZenraviaYesNoAction ()
	{
	}
	
	public override void OnAction ()
	{
		if(isYesButton)
		{
			YesActions();
		}else
		{
			NoActions();
		}
	}
	
	void YesActions()
	{
		if(ZenraviaScenes.TutorialEngaged)
		{
			TutorialYesActions();
			return;
		}
	}
	
	void NoActions()
	{
		if(ZenraviaScenes.TutorialEngaged)
		{
			TutorialNoActions();
			return;
		}
	}
	
	void TutorialYesActions()
	{
		// Yes at step 0 leaves TutorialEngaged as it was, while steps 1 and 2 set it true.
		if(SaveLoadData.currentSaveData.TutorialsComplete ==0)
		{
			LoadingScript.LoadLevel("DogfightSceneMobile");
			// do nothing - they will land and go to the next 
		}else if(SaveLoadData.currentSaveData.TutorialsComplete ==1)
		{
			LoadingScript.LoadLevel("StrafeTest");
			ZenraviaScenes.TutorialEngaged = true;
		}else if(SaveLoadData.currentSaveData.TutorialsComplete ==2)
		{
			LoadingScript.LoadLevel("Bombing");
			ZenraviaScenes.TutorialEngaged = true;
		}
		
		SaveLoadData.SaveCurrentData();
	}
	
	void TutorialNoActions()
	{
		if(SaveLoadData.currentSaveData.TutorialsComplete ==0)
		{
			SaveLoadData.currentSaveData.TutorialsComplete ++;
			LoadingScript.LoadLevel("StrafeTest");
			ZenraviaScenes.TutorialEngaged = true;
		}else if(SaveLoadData.currentSaveData.TutorialsComplete ==1)
		{
			SaveLoadData.currentSaveData.TutorialsComplete ++;
			LoadingScript.LoadLevel("Bombing");
			ZenraviaScenes.TutorialEngaged = true;
		}else if(SaveLoadData.currentSaveData.TutorialsComplete ==2)
		{
			// 999 is past every step, so no branch here matches again.
			SaveLoadData.currentSaveData.TutorialsComplete = 999;
			// Unity's implicit bool test is false for a null or destroyed manager.
			if(menuManager)
			{
				menuManager.ChangeMenu(flightSchoolMenuName);
			}
		}
		
		SaveLoadData.SaveCurrentData();
	}
}
