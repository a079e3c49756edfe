/*
 * Shows the tutorial step for this menu page from saved progress. It finds the scene's tutorial
 * manager when none is assigned, and looks again at action time if Start found none.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowTutorialStageAction : BaseAction
{
	public MobileMenuTutorialManager tutorialManager;
	public string currentMenuPage = string.Empty;
	
	public virtual void Start()
	{
		if ( tutorialManager == null )
		{
			tutorialManager = UnityEngine.Object.FindObjectOfType( typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
	}
	
	public override void OnAction()
	{
		if ( tutorialManager == null )
		{
			tutorialManager = UnityEngine.Object.FindObjectOfType( typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
		
		if ( tutorialManager != null )
		{
			tutorialManager.ShowTutorialBasedOnSaveData( currentMenuPage);
		}
	}
}
