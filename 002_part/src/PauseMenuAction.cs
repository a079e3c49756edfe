/*
 * A pause-menu button. Start sets its tick mark from saved settings, and OnAction, run when
 * pressed, plays a click and either flips a setting or hands navigation to the linked
 * PauseMenuDogfight. The music and SFX toggles switch volume between 0 and 1, while InvertY and
 * SellectTarget go through the menu's toggle methods.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenuAction : BaseAction {

    public PauseMenuDogfight menu;
    public GameObject TickItem;
    public PauseMenuButton state;

    [Serializable]
    public enum PauseMenuButton
    {
        Options,
        Resume,
        Quit,
        Back,
        OkQuit,
        SellectTarget,
        InvertY,
        MuteMusic,
        MuteSFX
    }

	/// <summary>
	/// Only the four toggle kinds touch TickItem, so it must be assigned for those. The tick shows
	/// for any volume above zero, not just exactly 1.
	/// </summary>
	public virtual void Start () {
		if(state == PauseMenuButton.SellectTarget){
			if(SaveLoadData.currentSaveData.Targets == true){
				TickItem.SetActive(true);}else{TickItem.SetActive(false);}
		}
		if(state == PauseMenuButton.InvertY){
			if(saveLoadSettings.currentSettingsData.invertYAxis == true){
				TickItem.SetActive(true);}else{TickItem.SetActive(false);}
		}
		if(state == PauseMenuButton.MuteMusic){
			if(saveLoadSettings.currentSettingsData.volumeMusic > 0){
				TickItem.SetActive(true);}else{TickItem.SetActive(false);}
		}
		if(state == PauseMenuButton.MuteSFX){
			if(saveLoadSettings.currentSettingsData.volumeSFX > 0){
				TickItem.SetActive(true);}else{TickItem.SetActive(false);}
		}	
	}
    public override void OnAction()
    {


			SFXSpawn.PlaySound(transform.position,new string[]{"Button Click Menu"},10, 1);
			if(menu != null){
				// Every branch needs menu, so with no menu linked only the click sound and the
				// SellectTarget refresh below happen.
				if(state == PauseMenuButton.MuteMusic){
					if(saveLoadSettings.currentSettingsData.volumeMusic > 0){
						saveLoadSettings.currentSettingsData.volumeMusic = 0;
						TickItem.SetActive(false);
					}else{TickItem.SetActive(true);saveLoadSettings.currentSettingsData.volumeMusic = 1;}
				}else if(state == PauseMenuButton.MuteSFX){
					if(saveLoadSettings.currentSettingsData.volumeSFX > 0){
						saveLoadSettings.currentSettingsData.volumeSFX = 0;
						TickItem.SetActive(false);
					}else{TickItem.SetActive(true);saveLoadSettings.currentSettingsData.volumeSFX = 1;}
				}else if(state == PauseMenuButton.InvertY){
					if(menu.ToggleYAxis() == true){TickItem.SetActive(true);}else{TickItem.SetActive(false);}}
				else if(state == PauseMenuButton.Options){
					menu.ButtonDownFunc(ButtonDown.Options);
				}else if(state == PauseMenuButton.Resume){
					menu.ButtonDownFunc(ButtonDown.Resume);
				}else if(state == PauseMenuButton.Quit){
					menu.ButtonDownFunc(ButtonDown.Quit);
				}else if(state == PauseMenuButton.Back){
					menu.ButtonDownFunc(ButtonDown.Back);
				}else if(state == PauseMenuButton.OkQuit){
						// Raises DogfightController's static flag before the menu ditches or ends
						// the level.
						DogfightController.WaitOneFrame = true;
						menu.ButtonDownFunc(ButtonDown.OkQuit);
				}else if(state == PauseMenuButton.SellectTarget){
					if(menu.ToggleTargets() == true){TickItem.SetActive(true);}else{TickItem.SetActive(false);}
				}

			}
			// ToggleTargets always returns false, so the tick set above is reset here from the
			// saved Targets value. This also runs when menu is null.
			if(state == PauseMenuButton.SellectTarget){
				if(SaveLoadData.currentSaveData.Targets == true){
				TickItem.SetActive(true);}else{TickItem.SetActive(false);}
			}
    }

}
