/*
 * Turns a click on one of the add-pilot dialog buttons into a call on the linked MainMenu, after
 * first playing the menu click sound. The inspector-set state chooses whether the button cancels,
 * accepts the name or finishes adding the pilot.
 */
using System;
using UnityEngine;

[Serializable]
public class AddNewPilotMenu : BaseAction
{

	public MainMenu menu;
	[Serializable]
	public enum MenuChoice
	{
		Cancel,
		Continue,
		Done
	}
	public MenuChoice state;

	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);
		
		if (menu != null)
		{
			// When no menu is assigned, the click sound still plays but nothing else happens.
			switch (state)
			{
				case (MenuChoice.Cancel):
					menu.CancelPilotNewbuttion();
					break;
				case (MenuChoice.Continue):
					menu.AcceptNameButtion();
					break;
				case (MenuChoice.Done):
					menu.DoneAddPilotButtion();
					break;
				
			}	
				
				
		}	
		
	}
}
