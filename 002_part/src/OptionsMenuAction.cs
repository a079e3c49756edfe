/*
 * Options-screen button that turns its inspector-set choice into an action on the Options menu.
 * Most choices go through menu.ButtonDown with a numeric code. A few call an Options method
 * directly or load another scene. After every click, and whenever the button is enabled, the
 * button's texture and optional visible target are synced to the menu's current toggle values.
 * Only the fullscreen, shadows, weather and targets choices change that visual state, so each
 * toggle button shows whether its setting is on.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsMenuAction : BaseAction
{
	public Texture2D NormalTexture;
	public Texture2D DownTexture;
		
	public Transform visableTarget;
		
	public Options menu;
	[Serializable]
	public enum MenuChoice
	{
		Sound,
		Gameplay,
		Video,
		Back,
		FlightSchool,
		FullscreenToggle,
		ShadowsToggle,
		ResolutionLeft,
		ResolutionRight,
		ApplyVideo,
		CancelVideo,
		DifficultyLeft,
		DifficultyRight,
		ClearSave,
		ControllsMenu,
		WeatherOnOff,
		TargetsOnOff,
		OpenDeletionMenu,
		AplyControls,
		PlaneColLeft,
		PlaneColRight,
		LoadGame,
		InvertY,
		LangBtn,
		OriginalSoundtrack,
		VsyncLeft,
		VsyncRight,
        AALeft,
        AARight,
        voicesOn,
        defaultControlls,
        mobileControllsLeft,
        mobileControllsRight
    }
	public MenuChoice state;
	/// <summary>
	/// Syncs the visuals on enable so that a reopened screen shows the current toggle values, not
	/// the ones left over from earlier.
	/// </summary>
	public virtual void OnEnable()
	{
		UpdateTextures();
		UpdateVisibleTarget();
			
	}
		
		
	public override void OnAction()
	{
		if (menu != null)
		{
			switch (state)
			{
				case (MenuChoice.OriginalSoundtrack):
					menu.ChangeOGSTSettings();
					break;
				case (MenuChoice.InvertY):
					menu.ChangeInvertSettings();
					break;
				// Records that the save menu was opened from options, and the save slot in use at
				// that time, in SaveSlot's static fields.
				case (MenuChoice.LoadGame):				
					Application.LoadLevel("SaveMenu");
					SaveSlot.FromOptionsMenu = true;
					SaveSlot.previousSaveSlot = SaveLoadData.currentSaveSlot;
					break;
				// Flags that the language scene was entered from options before loading it.
				case (MenuChoice.LangBtn):
					Translator.SetLanguageInOptions = true;
					Application.LoadLevel("Language");
					break;
				case (MenuChoice.Gameplay):
					// The numeric codes are read by Options.ButtonDown. The enum order does not
					// follow them: AALeft/AARight send 28/29, while VsyncLeft/VsyncRight, declared
					// earlier, send 30/31.
					menu.ButtonDown(2);
					break;
				case (MenuChoice.Sound):
					menu.ButtonDown(1);
					break;
				case (MenuChoice.Back):					//hits the main back btn
					menu.ButtonDown(0);
					break;
				case (MenuChoice.Video):
					menu.ButtonDown(3);
					break;
				case (MenuChoice.FullscreenToggle):
					menu.ButtonDown(11);
					break;
				case (MenuChoice.ShadowsToggle):
					menu.ButtonDown(12);
					break;
				case (MenuChoice.ResolutionLeft):
					menu.ButtonDown(13);
					break;
				case (MenuChoice.ResolutionRight):
					menu.ButtonDown(14);
					break;
				case (MenuChoice.CancelVideo):
					menu.ButtonDown(15);
					break;
				case (MenuChoice.ApplyVideo):
					menu.ButtonDown(16);
					break;
				case (MenuChoice.DifficultyLeft):
					menu.ButtonDown(17);
					break;
				case (MenuChoice.DifficultyRight):
					menu.ButtonDown(18);
					break;
				case (MenuChoice.ClearSave):
					menu.ButtonDown(20);
					break;
				case (MenuChoice.ControllsMenu):
					menu.ButtonDown(21);
					break;
				case (MenuChoice.WeatherOnOff):
					menu.ButtonDown(22);
					break;
				case (MenuChoice.TargetsOnOff):
					menu.ButtonDown(23);
					break;
				case (MenuChoice.OpenDeletionMenu):
					menu.ButtonDown(24);
					break;
					
				case (MenuChoice.AplyControls):
					menu.ButtonDown(25);
					break;
					
					
				case (MenuChoice.PlaneColLeft):
					menu.ButtonDown(26);
					break;
				case (MenuChoice.PlaneColRight):
					menu.ButtonDown(27);
					break;
					
				case (MenuChoice.VsyncLeft):
					menu.ButtonDown(30);
					break;
				case (MenuChoice.VsyncRight):
					menu.ButtonDown(31);
					break;
					
				case (MenuChoice.AALeft):
					menu.ButtonDown(28);
					break;
				case (MenuChoice.AARight):
					menu.ButtonDown(29);
					break;
                case (MenuChoice.voicesOn):
                    menu.ButtonDown(32);
                    break;
                case (MenuChoice.defaultControlls):
                    menu.ButtonDown(33);
                    break;
                case (MenuChoice.mobileControllsLeft):
                    menu.ButtonDown(34);
                    break;
                case (MenuChoice.mobileControllsRight):
                    menu.ButtonDown(35);
                    break;
			}	
		}
		
		// Runs after the handler, so a toggle that ButtonDown has just flipped is shown
		// immediately.
		UpdateTextures();
		UpdateVisibleTarget();
	}

	/// <summary>
	/// Shows or hides visableTarget to match the menu's matching toggle. Choices that are not
	/// toggles leave it as it is.
	/// </summary>
	public virtual void UpdateVisibleTarget()
	{
		if (visableTarget == null)
		{
		    return;	
		}
			
		switch (state)
		{			
			case (MenuChoice.FullscreenToggle):
				visableTarget.gameObject.SetActive(menu.FullscreenToggle);
				break;
			case (MenuChoice.ShadowsToggle):
				visableTarget.gameObject.SetActive(menu.ShadowsToggle);
				break;
			case (MenuChoice.WeatherOnOff):
				visableTarget.gameObject.SetActive(menu.WeatherToggle);
				break;
			case (MenuChoice.TargetsOnOff):
				visableTarget.gameObject.SetActive(menu.TargetsToggle);
				break;
		}
	}

	/// <summary>
	/// Needs a renderer, a material and both textures. For a toggle choice, it shows DownTexture
	/// when the setting is on and NormalTexture when it is off.
	/// </summary>
	public virtual void UpdateTextures()
	{
		if (renderer == null || renderer.material == null || NormalTexture == null || DownTexture == null )
		{
		    return;	
		}
			
		if (menu != null)
		{
			switch (state)
			{			
				case (MenuChoice.FullscreenToggle):
					if (!menu.FullscreenToggle)
					{
						renderer.material.mainTexture = NormalTexture;
					}
					else
					{
						renderer.material.mainTexture = DownTexture;
					}
					break;
				case (MenuChoice.ShadowsToggle):
					if (!menu.ShadowsToggle)
					{
						renderer.material.mainTexture = NormalTexture;
					}
					else
					{
						renderer.material.mainTexture = DownTexture;
					}
					break;
				case (MenuChoice.WeatherOnOff):
					if (!menu.WeatherToggle)
					{
						renderer.material.mainTexture = NormalTexture;
					}
					else
					{
						renderer.material.mainTexture = DownTexture;
					}
					break;
				case (MenuChoice.TargetsOnOff):
					if (!menu.TargetsToggle)
					{
						renderer.material.mainTexture = NormalTexture;	
					}
					else
					{
						renderer.material.mainTexture = DownTexture;
					}
					break;
			}
		}
	}
}
