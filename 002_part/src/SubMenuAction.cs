/*
 * Maps a button's MenuChoice to the matching SubMenu call; Credits instead loads the Credits scene
 * directly.
 */
using UnityEngine;

[System.Serializable]
public class SubMenuAction : BaseAction {
	
	public SubMenu menu;
	
	[System.Serializable]
	public enum MenuChoice
	{
		Continue = 0,
		Memorial = 1,
		Quit = 2,
		Options = 3,
		FlightSchool = 4,
		Credits = 5
	}
	public MenuChoice state;
	
	public SubMenuAction()
	{
	}
	
	public override void OnAction()
	{
		// Every choice, Credits included, is ignored when no SubMenu is assigned.
		if(menu != null)
		{
			switch(state)
			{
				case MenuChoice.Continue :
					menu.ContinueButton();
					break;
				
				case MenuChoice.Memorial :
					menu.Memorial();
					break;
				
				case  MenuChoice.FlightSchool:
					menu.FlightSchool();
					break;
				
				case MenuChoice.Options :
					menu.Options();
					break;
				
				case MenuChoice.Quit :
					menu.Quit();
					break;
				
				case MenuChoice.Credits :
					Application.LoadLevel("Credits");
					break;
			}
		}
	}
}
