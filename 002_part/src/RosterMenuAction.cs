/*
 * Roster screen button that calls the linked RosterMenu's ContinueButton or BackButton, depending
 * on state, when a menu is set.
 */
using System;
using UnityEngine;

[Serializable]
public class RosterMenuAction : BaseAction
{

	public RosterMenu menu;
	[Serializable]
	public enum MenuChoice
	{
		Continue,
		Back
	}
	public MenuChoice state;

	public override void OnAction()
	{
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
