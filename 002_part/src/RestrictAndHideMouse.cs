/*
 * Hides and locks the cursor while a dogfight, strafe or bombing level is played, and frees it
 * while that level is paused. Start picks the level kind from the loaded scene name, OnGUI
 * reapplies the cursor on every GUI event from that level's pause state, and OnDestroy restores a
 * visible, unlocked cursor.
 */
using UnityEngine;

[System.Serializable]
public class RestrictAndHideMouse : MonoBehaviour
{
	public GameManager ManagerLink;
	private bool dogfightLevel = false;
	private bool strafeBombingLevel = false;

	public RestrictAndHideMouse()
	{}

	// at start set cursor to invisible and locked to window
	public virtual void Start()
	{
		// Any other scene sets neither flag, so OnGUI changes nothing and the cursor stays hidden
		// and locked from Start until destroy.
		if(Application.loadedLevelName == "DogfightPrefabTest")
			dogfightLevel = true;
		
		if(Application.loadedLevelName == "StrafeTest" || Application.loadedLevelName == "Bombing")
			strafeBombingLevel = true;

		Screen.lockCursor = true;
		Screen.showCursor = false;
	}

	// updates the showcursor based on the state of the game
	public virtual void OnGUI()
	{
		if(dogfightLevel)
		{
			if(!DogfightController.Paused)
			{
				Screen.lockCursor = true;
				Screen.showCursor = false;
				CursorCont.MouseState = CursorType.HIDEANDLOCK;
			}
			else
			{
				Screen.lockCursor = false;;
				Screen.showCursor = true;
				CursorCont.MouseState = CursorType.NORMAL;
			}
		}

		if(strafeBombingLevel)
		{
			if(ManagerLink.gameState != GameState.PAUSED)
			{
				Screen.lockCursor = true;
				Screen.showCursor = false;
				CursorCont.MouseState = CursorType.HIDEANDLOCK;
			}
			else
			{
				Screen.lockCursor = false;;
				Screen.showCursor = true;
				CursorCont.MouseState = CursorType.NORMAL;
			}
		}
	}

	// resets at destroy
	public virtual void OnDestroy()
	{
		Screen.showCursor = true;
		Screen.lockCursor = false;

		CursorCont.MouseState = CursorType.DEFAULT;
	}
}
