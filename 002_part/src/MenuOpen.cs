/*
 * Serializable enum of six menu screens that can be open.
 */
using System;

[System.Serializable]
public enum MenuOpen{
	
	MainMenu,
	MainMenuSellectedItem,
	AddPilotName,
	AddPilotStats,
	ViewPilot,
	Quit
}
