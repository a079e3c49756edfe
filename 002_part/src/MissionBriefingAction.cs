/*
 * Mission briefing button that plays the click sound and then calls the briefing's ContinueButton
 * or BackButton, depending on state. It does nothing more without a menu.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionBriefingAction : BaseAction
{

	public MissionBriefing menu;
	[Serializable]
	public enum MenuChoice
	{
		Continue,
		Back
	}
	public MenuChoice state;

	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);
		if (menu != null)
		{
			switch (state)
			{
				case (MenuChoice.Continue):
					menu.ContinueButton();
					break;
				case (MenuChoice.Back):
					menu.BackButton();
					break;
			}	
		}
	}
}
