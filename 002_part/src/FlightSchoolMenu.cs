/*
 * Maps each flight-school menu button to its MainMenu handler through the inspector-set state,
 * after playing the click sound. When no menu is assigned, only the sound plays. Most choices call
 * their own method with no arguments.
 */
using System;
using UnityEngine;

[Serializable]
public class FlightSchoolMenu : BaseAction
{

	public MainMenu menu;
	[Serializable]
	public enum MenuChoice
	{
		Add,
		Delete,
		View,
		Training,
		JoinSquad,
		Quit,
		Cancel,
		BackFromView,
		DeleteYes,
		DeleteNo,
		QuitYes,
		QuitNo,
		Options
	}
	public MenuChoice state;

	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);
		if (menu != null)
		{
			switch (state)
			{
				case (MenuChoice.Add):
					menu.AddPilotButtonFunc();
					break;
				case (MenuChoice.Delete):
					menu.DeletePilotButtonFunc();
					break;
				case (MenuChoice.View):
					menu.ViewPilotButtonFunc();
					break;
				case (MenuChoice.Training):
					menu.TrainingButtonFunk();
					break;
				case (MenuChoice.JoinSquad):
					menu.JoinSquadButtonFunk();
					break;
				case (MenuChoice.Quit):
					menu.QuitButtonFunk();
					break;
				case (MenuChoice.Cancel):
					menu.CancelButtonFunk();
					break;
				case (MenuChoice.BackFromView):
					menu.BackfromView();
					break;
				// The yes and no buttons of each confirmation dialog share one handler and pass
				// true for yes and false for no.
				case (MenuChoice.DeleteYes):
					menu.AreYouSureDelete(true);
					break;
				case (MenuChoice.DeleteNo):
					menu.AreYouSureDelete(false);
					break;
				case (MenuChoice.QuitYes):
					menu.QuitorBack(true);
					break;
				case (MenuChoice.QuitNo):
					menu.QuitorBack(false);
					break;
				case (MenuChoice.Options):
					menu.OptionsHit();
					break;
			}	
		}
	}
}
