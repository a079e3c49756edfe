/*
 * Starts a fade-out through the menu manager and loads the named scene from the callback that runs
 * once the screen is covered.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileMenuChangeSceneAction : BaseAction
{
	public MobileMenuManager menuManger;
	public string newSceneName = string.Empty;
	
	public override void OnAction()
	{
		menuManger.StartCallBackFade( new AnonymousDelegate( SwitchScene));
	}
	
	private void SwitchScene()
	{
		Application.LoadLevel( newSceneName);
	}
}
