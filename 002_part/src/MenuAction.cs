/*
 * Sets the linked MainMenu's MenuState to 1, if a menu is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuAction : BaseAction
{
	
	public MainMenu menu;

	public override void OnAction()
	{
		if (menu != null)
			menu.MenuState = 1;
	}
}
