/*
 * Pilot name button that plays the click sound and reports its ButtonPlayerID to
 * MainMenu.PilotButtonDown.
 */
using System;
using UnityEngine;

[Serializable]
public class PilotsNamesButtons : BaseAction
{
	
	public MainMenu menu;
	/// <summary>
	/// Set per button in the inspector so that the menu knows which pilot entry was clicked.
	/// </summary>
	public int ButtonPlayerID;

	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);
		if (menu != null)
			menu.PilotButtonDown(ButtonPlayerID);
	}
}
