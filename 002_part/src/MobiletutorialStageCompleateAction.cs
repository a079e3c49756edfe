/*
 * Ends the current tutorial stage when the action fires, finding the scene's tutorial manager when
 * none is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class MobiletutorialStageCompleateAction : BaseAction
{
	public MobileMenuTutorialManager mobileTutorialManager;
	
	public virtual void Start()
	{
		if ( mobileTutorialManager == null )
		{
			mobileTutorialManager = UnityEngine.Object.FindObjectOfType( typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
	}
	
	public override void OnAction()
	{
		// Looked up again here in case none was found at Start.
		if ( mobileTutorialManager == null )
		{
			mobileTutorialManager = UnityEngine.Object.FindObjectOfType( typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
		
		// Nothing is ended while the manager's game object is inactive.
		if ( mobileTutorialManager != null && mobileTutorialManager.gameObject.active )
		{
			mobileTutorialManager.EndCurrentStage();
		}
	}
}
