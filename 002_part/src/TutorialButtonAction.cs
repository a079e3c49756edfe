/*
 * Forwards an action to its tutorial stage's ButtonPressed, and does nothing when no stage is set.
 */
using System;
using UnityEngine;


[Serializable]
public class TutorialButtonAction : BaseAction 
{
	public BaseTutorialStage tutorialStage;

	public override void OnAction()
	{
		if(tutorialStage != null)
		{
			tutorialStage.ButtonPressed();
		}
	}
}
