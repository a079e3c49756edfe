// Job 13: the pause menu of a strafing level, from GameManager.PauseFlipSwitch (PAUSE through
// BindingTest), PauseMenuDogfight and its PauseMenuAction buttons.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a strafing level with a pause menu and drives it by Escape presses,
/// PauseMenuAction buttons or direct calls on the manager.
/// </summary>
public class Job13PauseMenuTests : GameTest
{
	/// <summary>
	/// Both are set by StrafingScene before a test uses them.
	/// </summary>
	GameManager manager;
	PauseMenuDogfight menu;

	void StrafingScene()
	{
		// The menu is the one the manager holds, so the buttons and the asserts act on the same
		// object.
		manager = Level();
		menu = manager.pauseMenuController;
	}

	// The level's objects: camera, the player's plane (it samples the buttons each frame), the
	// fader, the pause menu with its three panels, and the manager wired to them.
	internal static GameManager Level()
	{
		// The slot in play (as the splash screens and save menu set it) with its pilot.
		SaveLoadData.currentSaveSlot = 0;
		// The save folder and the current data are fetched before the pilot is created into slot
		// 0.
		SaveLoadData.SetSaveFolder();
		SaveLoadData.FetchCurrentData();
		CharRec.CreateNewPilot("Pilot", 5, 5, 5, 5);
		GlobalVars.PlayerSellected = 0;

		Camera cam = Make<Camera>("Main Camera");
		cam.transform.position = new Vector3(0f, 50f, 0f);
		cam.transform.eulerAngles = new Vector3(90f, 0f, 0f);

		GameObject plane = new GameObject("Player");
		// The plane stays inactive until its fields are wired, and it is switched on last.
		plane.SetActive(false);
		StrafePlayerControl player = plane.AddComponent<StrafePlayerControl>();
		player.mainCam = cam;
		player.engineSoundManager = plane.AddComponent<PlayerEngineSoundManager>();
		player.playerDamage = plane.AddComponent<PlayerDamageManager>();
		player.planeAngleParent = new GameObject("Angle").transform;
		player.planeAngleParent.parent = plane.transform;
		// The plane has no safe-area corners, and its area control is set to CAMERA.
		player.safeFlightAreaCorners = new Transform[0];
		player.areaControl = AreaControlType.CAMERA;

		GameObject fade = new GameObject("Fader");
		fade.SetActive(false);
		FadeManager fader = fade.AddComponent<FadeManager>();
		fader.targetRenderer = fade.AddComponent<MeshRenderer>();
		fader.curve = new AnimationCurve();

		GameObject pause = new GameObject("Pause Menu");
		PauseMenuDogfight menu = pause.AddComponent<PauseMenuDogfight>();
		// The three panels are the main, options and exit-confirm content; buttons go under the
		// main one.
		menu.MainMenuContent = Child(pause, "Main");
		menu.OptionsMenuContent = Child(pause, "Options");
		menu.ExitOptionsContent = Child(pause, "Exit");

		GameObject managerObject = new GameObject("Game Manager");
		// The manager is wired while inactive, and its state is set to GAME before it comes on.
		managerObject.SetActive(false);
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.pauseMenuTrans = pause.transform;
		manager.pauseMenuController = menu;
		manager.screenFader = fader;
		manager.playerTrans = plane.transform;
		manager.playerDamage = player.playerDamage;
		manager.gameState = GameState.GAME;
		// Manager, fader and plane come on in that order.
		managerObject.SetActive(true);
		fade.SetActive(true);
		plane.SetActive(true);
		return manager;
	}

	static Transform Child(GameObject parent, string name)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent.transform;
		return t;
	}

	PauseMenuAction Button(PauseMenuAction.PauseMenuButton state)
	{
		// Each button is named after its state and carries a child tick object that the invert
		// check reads.
		PauseMenuAction button = new GameObject(state.ToString()).AddComponent<PauseMenuAction>();
		button.transform.parent = menu.MainMenuContent;
		button.menu = menu;
		button.state = state;
		button.TickItem = new GameObject("Tick");
		button.TickItem.transform.parent = button.transform;
		return button;
	}

	void PressEscape()
	{
		// Escape is held for three frames and then released for two, so the press is seen and the
		// pause switch has settled.
		Host.SetKey(KeyCode.Escape, true);
		Frames(3);
		Host.SetKey(KeyCode.Escape, false);
		Frames(2);
	}

	[Fact]
	public void EscapePausesTheMenuSetsInvertYAndMuteResumesAndQuitEndsTheLevel()
	{
		Boot();
		ZenraviaScenes.TutorialEngaged = false;
		StrafingScene();
		Frames(2);
		// The pause menu starts hidden during play.
		Assert.False(menu.gameObject.activeSelf);

		PressEscape();
		Assert.Equal(GameState.PAUSED, manager.gameState);
		Assert.True(menu.gameObject.activeSelf);
		// Pausing also pauses the sound effects.
		Assert.True(SFXSpawn.Paused);

		// The starting invert setting is read first, so each toggle can be checked against it.
		bool invert = saveLoadSettings.currentSettingsData.invertYAxis;
		PauseMenuAction invertY = Button(PauseMenuAction.PauseMenuButton.InvertY);
		PauseMenuAction music = Button(PauseMenuAction.PauseMenuButton.MuteMusic);
		PauseMenuAction sfx = Button(PauseMenuAction.PauseMenuButton.MuteSFX);
		// A frame lets the new buttons start before they are pressed.
		Frames(1);
		invertY.OnAction();
		music.OnAction();
		sfx.OnAction();
		string config = File.ReadAllText(Path.Combine(saveLoadSettings.SaveFolder, "Config.xml"));
		// The first toggle writes the flipped value to Config.xml as a lowercase bool, and the
		// tick shows it.
		Assert.Contains("<invertYAxis>" + (!invert).ToString().ToLower() + "</invertYAxis>", config);
		Assert.Equal(!invert, invertY.TickItem.activeSelf);
		// A second toggle restores the setting, and PlayerPrefs holds "Y" or "N" to match.
		invertY.OnAction();
		Assert.Equal(invert, saveLoadSettings.currentSettingsData.invertYAxis);
		Assert.Equal(invert ? "Y" : "N", PlayerPrefs.GetString("InvertY"));
		// One press of each mute sets its volume to 0; a second press of music sets it back to 1.
		Assert.Equal(0f, saveLoadSettings.currentSettingsData.volumeMusic);
		Assert.Equal(0f, saveLoadSettings.currentSettingsData.volumeSFX);
		music.OnAction();
		Assert.Equal(1f, saveLoadSettings.currentSettingsData.volumeMusic);

		// Resume returns to play and hides the menu.
		Button(PauseMenuAction.PauseMenuButton.Resume).OnAction();
		Assert.Equal(GameState.GAME, manager.gameState);
		Assert.False(menu.gameObject.activeSelf);

		PressEscape();
		// Quit first opens the exit-confirm panel; only OkQuit ends the level, by going to OUTRO
		// with game over set.
		Button(PauseMenuAction.PauseMenuButton.Quit).OnAction();
		Frames(1);
		Assert.True(menu.ExitOptionsContent.gameObject.activeSelf);
		Button(PauseMenuAction.PauseMenuButton.OkQuit).OnAction();
		Assert.Equal(GameState.OUTRO, manager.gameState);
		Assert.True(manager.GetGameOver());
		// The outro is given up to 600 frames to reach LOADING.
		for (int i = 0; i < 600 && manager.gameState != GameState.LOADING; i++) Frames(1);
		Assert.Equal(GameState.LOADING, manager.gameState);
		Make<StrafeGrainScreenContinueAction>().OnAction();
		Assert.Equal("EndLvlScene", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	// The flip answers only in play and in pause, both ways; the sound follows it.
	[Theory]
	[InlineData(GameState.GAME, GameState.PAUSED)]
	[InlineData(GameState.PAUSED, GameState.GAME)]
	[InlineData(GameState.INTRO, GameState.INTRO)]
	public void PauseFlipSwitchTogglesOnlyBetweenPlayAndPause(GameState from, GameState to)
	{
		Boot();
		StrafingScene();
		Frames(1);
		manager.gameState = from;
		// The sound pause flag is set to match the starting state, so the assert after the flip
		// checks that it followed.
		SFXSpawn.Paused = from == GameState.PAUSED;
		manager.PauseFlipSwitch();
		// From INTRO nothing changes: the state stays the same, the menu stays hidden and the
		// sound is not paused.
		Assert.Equal(to, manager.gameState);
		Assert.Equal(to == GameState.PAUSED, menu.gameObject.activeSelf);
		Assert.Equal(to == GameState.PAUSED, SFXSpawn.Paused);
		AssertNoScriptErrors();
	}
}
