/*
 * Menu shortcut that either clears saved data or loads a named scene, picked by the inspector-set
 * CutsceneLoading value. Each check is a separate if, but the field holds one value per click, so
 * at most one branch runs. Cutscene scenes set the static DebugCutscene flag to true before
 * loading. Menu scenes set it to false, so code in the next scene can tell how it was reached.
 */
using System;
using UnityEngine;

[Serializable]
public class CSshortcut : BaseAction
{
	
	[Serializable]
	public enum CutsceneLoadingItem
	{
		WrightBrothers,
		Intro,
		Takeoff,
		Barron,
		Patrol,
		Endgame,
		Death,
		ReturnToMenu,
		OpenCSMMenu,
		OpenAltEnding,
		ClearExit,
		ClearAchivements
	}

	/// <summary>
	/// Static, so it keeps its value across the LoadLevel calls below and holds for whichever scene
	/// is loaded next.
	/// </summary>
	[NonSerialized]
	public static bool DebugCutscene;

	public CutsceneLoadingItem CutsceneLoading;
	public MainMenu menu;
			
	public override void OnAction()
	{
		if (CutsceneLoading == CutsceneLoadingItem.ClearAchivements)
		{
			// Searches the scene for an AchievementManager. If there is none, the clear is skipped
			// silently.
			AchievementManager manager = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
			if (manager != null)
				manager.ClearAchivements();
		}
		
		// Wipes every PlayerPrefs key and value, and loads no scene.
		if (CutsceneLoading == CutsceneLoadingItem.ClearExit)
			PlayerPrefs.DeleteAll();
		
		if (CutsceneLoading == CutsceneLoadingItem.WrightBrothers)
		{
			DebugCutscene = true;
			Application.LoadLevel("WrightBrothers");
		}
		
		if (CutsceneLoading == CutsceneLoadingItem.Intro)
		{
			DebugCutscene = true;
			Application.LoadLevel("DogfightIntro");
		}
		
		if (CutsceneLoading == CutsceneLoadingItem.Takeoff)
		{
			DebugCutscene = true;
			Application.LoadLevel("TakeOff");
		}
		
		if (CutsceneLoading == CutsceneLoadingItem.Barron)
		{
			DebugCutscene = true;
			Application.LoadLevel("RedBarronChase");
		}
		
		if (CutsceneLoading == CutsceneLoadingItem.Patrol)
		{
			DebugCutscene = true;
			Application.LoadLevel("Patrol");
		}
		
		if (CutsceneLoading == CutsceneLoadingItem.Endgame)
		{
			DebugCutscene = true;
			Application.LoadLevel("End");
		}
		
		if(CutsceneLoading == CutsceneLoadingItem.Death)
		{
			DebugCutscene = true;
			Application.LoadLevel("Bustplane");
		}
		
		if(CutsceneLoading == CutsceneLoadingItem.ReturnToMenu)
		{
			DebugCutscene = false;
			Application.LoadLevel("MainMenu");
		}
		
		if(CutsceneLoading == CutsceneLoadingItem.OpenCSMMenu)
		{
			DebugCutscene = false;
			Application.LoadLevel("ViewCutscenes");
			
		}
		
		if(CutsceneLoading == CutsceneLoadingItem.OpenAltEnding)
		{
			DebugCutscene = false;
			Application.LoadLevel("End Alternate");	
		}
	}
}
