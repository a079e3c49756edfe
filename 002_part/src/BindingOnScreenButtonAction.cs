/*
 * Turns on-screen touch buttons into shared input flags: Start clears every BindingTest on-screen
 * flag, OnAction copies the button's currentlyOn state into the flag chosen by buttonType, and
 * Update forces the shoot flag off each frame while play is halted.
 */
using UnityEngine;

[System.Serializable]
public class BindingOnScreenButtonAction : BaseAction
{
	[System.Serializable]
	public enum ButtonType
	{
		SHOOT = 0,
		BOMB = 1,
		PAUSE = 2
	}

	public ButtonType buttonType;

	public GameManager LevelGameManager;

	public BindingOnScreenButtonAction()
	{
		buttonType = ButtonType.SHOOT;
	}

	public virtual void Start()
	{
		BindingTest.onScreenValue = Vector2.zero;
		BindingTest.onScreenShoot = false;
		BindingTest.onScreenBomb = false;
		BindingTest.onScreenPause = false;
	}

	public virtual void Update()
	{
		// Shooting is cut when the mobile dogfight scene's global speed is zero, or when a linked
		// game manager is outside the GAME state.
		if(Application.loadedLevelName == "DogfightSceneMobile")
			if(DogfightController.GlobalSpeed == 0)
				BindingTest.onScreenShoot = false;

		if(LevelGameManager != null)
			if(LevelGameManager.gameState != GameState.GAME)
				BindingTest.onScreenShoot = false;
	}

	public override void OnAction()
	{
		switch(buttonType)
		{
			case ButtonType.SHOOT:
				BindingTest.onScreenShoot = currentlyOn;
				break;
			case ButtonType.BOMB:
				BindingTest.onScreenBomb = currentlyOn;
				break;
			case ButtonType.PAUSE:
				BindingTest.onScreenPause = currentlyOn;
				break;
		}
	}
}
