/*
 * Watches the Steamworks overlay flag each frame and acts when it changes. When the overlay opens,
 * it pauses the scene's GameManager, pauses DogfightController during play, and records visibility
 * in GlobalVars. When it closes, only the flag is cleared and nothing is unpaused.
 */
using UnityEngine; 

[System.Serializable()]
public class SteamOverlayPauseController : MonoBehaviour 
{
	public Steamworks steamworks;
	private bool lastOverlayActiveState = false;
	
	public virtual void Start()
	{
		GlobalVars.steamOverlayVisible = false;
		
		steamworks = gameObject.GetComponent<Steamworks>() as Steamworks;
	}
	
	public virtual void Update()
	{
		// Only changes are handled, so OverlayDisplayChanged runs once per open or close rather
		// than every frame.
		if(steamworks != null && lastOverlayActiveState != steamworks.overlayActive)
		{
			OverlayDisplayChanged(steamworks.overlayActive);
			lastOverlayActiveState = steamworks.overlayActive;
		}
	}
	
	public virtual void OverlayDisplayChanged(bool shown)
	{
		if(shown)
		{
			GameManager GM = FindObjectOfType (typeof (GameManager)) as GameManager;
			
			if(GM != null)
			{
				if(GM.GetPaused() == false)
				{
					GM.PauseFlipSwitch();
				}
			}

			DogfightController dogfightController = FindObjectOfType (typeof (DogfightController)) as DogfightController;
			
			if(dogfightController != null)
			{
				// The dogfight is paused only in the GamePlaying state.
				if (DogfightController.OutputState == OutputStates.GamePlaying)
				{
					if (DogfightController.Paused == false)
					{
						DogfightController.Paused = shown;
					}
				}
			}

			GlobalVars.steamOverlayVisible = shown;
		}
		else
		{
			
			GlobalVars.steamOverlayVisible = shown;
		}	
	}
}
