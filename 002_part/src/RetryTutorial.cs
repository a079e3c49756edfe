/*
 * Answers the retry-tutorial prompt by calling YesRetryTutorial or NODontRetryTutorial on the
 * linked ZenraviaScenes instance.
 */
using System;
using UnityEngine;

[Serializable]
public class RetryTutorial : BaseAction
{
	public ZenraviaScenes MenuTarg;
	[Serializable]
	public enum SaveMenuTasks
	{
		Yes,
		No
	}
	public SaveMenuTasks saveMenuTask;
	public int slotifTrue;
	public override void OnAction()
	{
		
		print("DOWN");
		if (saveMenuTask == SaveMenuTasks.Yes)
			MenuTarg.YesRetryTutorial();
		if (saveMenuTask == SaveMenuTasks.No)
			MenuTarg.NODontRetryTutorial();
	
	}
}
