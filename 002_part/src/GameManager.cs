/*
 * Runs one scrolling flight level, either a strafing run or a bombing mission, as a state machine
 * stepped once per frame in Update. OnEnable and Start set up the scene: plane colour, scroll
 * speed, pause menu callbacks, the grain "flick" text screen, sea and weather effects and, for
 * bombing, the target image and score tables. Play goes from the flick screen through the intro
 * into GAME, where the world offset scrolls and the level end point is tracked. Death, quitting or
 * reaching the end leads to an outro, a closing flick message and LoadLevel. Pauses swap the state
 * and silence effects through the static SFXSpawn settings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameManager : MonoBehaviour {
	//Variables
	public float gameScrollSpeed = -.05f;

	//connecting Objects
	public Transform landEdgeForward;
	/// <summary>
	/// These two edges exist only for GetLandSize; the distance between them scales every frame's
	/// world movement.
	/// </summary>
	public Transform landEdgeBack;
	/// <summary>
	/// SetTouchOverlay shows this object only while the state is GAME and BindingTest does not
	/// report touch controls as hidden.
	/// </summary>
	public GameObject touchControllObj;

	//enums
	public GameState gameState = GameState.INTRO;

	//PauseMenu
	public Transform pauseMenuTrans;
	/// <summary>
	/// OnEnable gives this controller its close and end-level delegates, which point to
	/// PauseFlipSwitch and QuitGame.
	/// </summary>
	public PauseMenuDogfight pauseMenuController;

	//Fader
	public FadeManager screenFader;

	//var for if player has exited and game is over
	public bool planeExited = false;

	//Bombing mission variables
	public bool bombingMission = false;
	public Renderer bombingMissionTarget; // Image of the target on map
	public TextMesh bombingMissionTargetText; // Text of the target on map
	/// <summary>
	/// BombingIntroSetup loads this from the level's target count, and each BombingTargetDestroyed
	/// call lowers it by one.
	/// </summary>
	private int numberOfBombingTargets = 0; // How many targets for the level

	//player damage
	public PlayerDamageManager playerDamage;

	//sea level images
	public bool seaLevel = false;
	/// <summary>
	/// Start creates this under the camera only when the level block manager reports a sea level.
	/// </summary>
	public GameObject seaPrefab;

	//rain cloud particle
	public Transform rainPosition;
	/// <summary>
	/// The rain effect is requested by this name only when the level is raining and rainPosition is
	/// set; dustParticleName works the same way for dusty levels.
	/// </summary>
	public string rainParticleName;

	//Dust storm Perticle
	public Transform dustPosition;
	public string dustParticleName;

	//flickscreen COntinue Button
	public GameObject flickScreenContinueBtn;

	//Player Planes
	public GameObject yellowPlane;
	public GameObject greenPlane;
	public GameObject purplePlane;
	public GameObject blackPlane;

	//sea plane shadow
	public GameObject seaPlaneShadow;

	//Wind sound
	public string[] windSounds = new string[0];
	/// <summary>
	/// Loop volume for the wind sounds started at the end of OnEnable.
	/// </summary>
	public float windVolume = 0.48f;

	public ForceScroll bombDropScroller;

	public StrafePlayerControl playerController;
	public Transform playerTrans;
	/// <summary>
	/// Voice overs start with a non-tutorial mission intro and stop when the flick screen is
	/// continued.
	/// </summary>
	public VoiceOverManager voiceOverManager;

	public Transform continueObject;
	/// <summary>
	/// Keeps the spawned copy of continueObject so that EndTutorialPause destroys that instance and
	/// not the prefab.
	/// </summary>
	private Transform continueObjectInstance;

	//private containers
	private bool gameQuit = false;
	/// <summary>
	/// Both intro updates wait for this object's GetDone before entering GAME. While it is null
	/// they never leave INTRO.
	/// </summary>
	public PlayerIntroMovement playerIntro = null;
	private FilgrainController flickController = null;
	/// <summary>
	/// The state to restore when a tutorial pause ends.
	/// </summary>
	private GameState stateWhenTutorialPause = GameState.WAIT;
	/// <summary>
	/// OutroUpdate and DeadOutroUpdate share this flag, so the fade-in and closing message start
	/// only on the first frame after the plane exits.
	/// </summary>
	private bool startedFadeOut = false;

	//remember if paused during intro
	private bool pausedDruingIntro = false;
	
	//Level start and end points
	public Vector3 levelStartPoint = new Vector3();
	public Vector3 levelEndPoint = new Vector3();
	/// <summary>
	/// Until the level block manager publishes its positions this stays false, and
	/// UpdateGameEndPoints moves nothing.
	/// </summary>
	private bool levelStartEndPointsGot = false;

	//game over flag
	private bool gameOverFlag = false;
	//bombing mission Game over
	private bool bombTargetsDestroyed = false;

	//singleton Instance
	[System.NonSerialized] static GameManager instance;

	//Get instance option
	public static GameManager GetInstance()
	{
		//if there is no instance make one
		if (instance == null) {
			// When nothing is stored, a new "Game Manager" object with a fresh component is
			// created and returned. Otherwise the stored one is returned as is.
			if (instance == null) {
				GameObject instanceGameObject = new GameObject("Game Manager");
				instance = instanceGameObject.AddComponent(typeof(GameManager)) as GameManager;
				return instance;
			}
		} else
			return instance;
		return null;
	}

	//Checks for any previous instance of itself and destroys said instance.  
	private void CheckInstances()
	{
		// Makes this component the stored instance. With none found a new one is created, with one
		// it is this, and with several each other entry's index is collected and handed to
		// Destroy, last index first.
		GameManager[] instances = FindObjectsOfType(typeof(GameManager)) as GameManager[];
		if(instances.Length == 0)
		{
			GameObject tempGameobject = new GameObject("Game Manager");
			instance = tempGameobject.AddComponent(typeof(GameManager)) as GameManager;
		}
		else if(instances.Length == 1)
		{
			//this is the first
			instance = this;
		}
		else
		{
			List<int> gameObjectsToDestroy = new List<int>();
			for(int pos = 0; pos < instances.Length; ++pos)
				if(instances[pos] != this)
					gameObjectsToDestroy.Add(pos);
				else
					instance = this;

			//reverse list
			gameObjectsToDestroy.Reverse();

			for (int listPos = 0; listPos < gameObjectsToDestroy.Count; ++listPos)
				Destroy((object)instances[gameObjectsToDestroy[listPos]] as GameObject);
		}
	}

	public virtual void Main () {

	}
	
	/// <summary>
	/// Setup that has to exist before Start runs. Options are loaded first because the plane colour
	/// and scroll speed read settings right after. The speed is the negated strafe setting, so a
	/// setting of 0.08 gives -0.08. Bombing missions keep the inspector value.
	/// </summary>
	public virtual void OnEnable () {
		//Call Load settings
		GlobalVars.MiniLoadOptions();

		//Set plane colour
		SetPlaneColour();

		//Game speed
		if(GameSettings.settingsLoaded && !bombingMission)
			gameScrollSpeed = -GameSettings.strafeGameScrollSpeedFloat;

		//Set up screen fader
		CheckInstances();
		if(screenFader != null)
			screenFader.SetUp(true, 0f, 1f);
		
		//Game Failed starts as false
		ScoreCalcStrafing.levelFailed = false;

		//pause menu
		if(pauseMenuTrans != null)
		{
			if(pauseMenuController != null)
			{
				// Closing the pause menu goes through PauseFlipSwitch, which turns PAUSED back
				// into GAME. Ending the level from the menu runs QuitGame.
				pauseMenuController.ClosePauseMenu = new System.Action(PauseFlipSwitch);
				pauseMenuController.EndLevel = new System.Action(QuitGame);
			}

			// The pause menu starts hidden, and ShowPauseMenu and HidePauseMenu toggle it later.
			pauseMenuTrans.gameObject.SetActive(false);
		}

		//Set up grain screen
		FlickScreenSetUp();


		//update intro text

		//Flick screen
		if(ZenraviaScenes.TutorialEngaged)
			if(bombingMission)
				FlickScreenShowText(Translator.GetText("#TutBom"));
			else
				FlickScreenShowText(Translator.GetText("#TutStr"));
		else
		{
			// FlickScreenSetUp has already found the grain controller and set FLICK_SCREEN, so
			// this text is the first screen. Tutorials show a translation key per mission type.
			// Other levels show the diary's intro text together with the voice over.
			FlickScreenShowText(Diary.GetMissionIntroText());
			
			//Mission Voice Overs
			if(voiceOverManager != null)
				voiceOverManager.StartSound();
		}




		//Wind sound
		SFXSpawn.PlaySoundLooped(new Vector3(0,0,0), windSounds, windVolume, 150f, 0f);
	}

	/// <summary>
	/// A coroutine that runs after OnEnable. Effects are muted here and raised later by the intro
	/// fade. Bombing then waits on the target image, while strafing starts the fader at once.
	/// Weather is added half a second later.
	/// </summary>
	public virtual IEnumerator Start () {
		SFXSpawn.masterSFXVolume = 0;
		UpdateLevelBlockManager();
		//Set up bombing stuff
		if(bombingMission)
			BombingIntroSetup();
		else if(screenFader != null)
			screenFader.StartFadeOut();
		
		// Sea and weather are set up only when a LevelBlockManager exists.
		LevelBlockManager levelMnager = LevelBlockManager.GetInstance();
		if(levelMnager != null)
		{
			//Set up sea level
			if(seaPrefab != null && levelMnager.bombingSea)
			{
				GameObject seaObj = Instantiate(seaPrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				StrafeCameraController camParent = FindObjectOfType(typeof(StrafeCameraController)) as StrafeCameraController;
				if(seaObj != null && camParent != null)
					seaObj.transform.parent = camParent.gameObject.transform;
				
				// All four plane variants are handled because any one of them may be the active
				// colour.
				SetupSeaPlane(yellowPlane);
				SetupSeaPlane(greenPlane);
				SetupSeaPlane(purplePlane);
				SetupSeaPlane(blackPlane);
			}
			
			yield return new WaitForSeconds(.5f);
			
			SetUpWeater(levelMnager);
		}
	}
	
	/// <summary>
	/// Adds dust and rain only when both the level flag and the anchor transform are present. Each
	/// effect is parented to its anchor so that it moves with it.
	/// </summary>
	void SetUpWeater(LevelBlockManager levelMnager)
	{
		if(levelMnager != null)
		{
			//dust
			if(dustPosition != null)
			{
				if(levelMnager.dusty)
				{
					GameObject dustObject = ParticleManager.RequestPartical(dustParticleName, dustPosition.position, dustPosition.rotation) as GameObject;
					if(dustObject != null)
						dustObject.transform.parent = dustPosition;
				}
			}
			
			//rain
			if(rainPosition != null)
			{
				if(levelMnager.raining)
				{
					GameObject rainParent = ParticleManager.RequestPartical(rainParticleName, rainPosition.position, rainPosition.rotation) as GameObject;
					if(rainParent != null)
						rainParent.transform.parent = rainPosition;
				}
			}
		}
	}
	
	/// <summary>
	/// Turns off shadow casting on the renderers found under the given plane. A null plane is
	/// skipped.
	/// </summary>
	void SetupSeaPlane(GameObject aPlane)
	{
		if(aPlane != null)
		{
			Renderer[] rendererChildren = aPlane.GetComponentsInChildren<Renderer>();
			for(int pos = 0; pos < rendererChildren.Length; ++pos)
			{
				if(rendererChildren[pos] != null)
				{
					rendererChildren[pos].castShadows = false;
				}
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The overlay is refreshed before the state step, so it reflects any state change made
		// since the last frame.
		SetTouchOverlay();

		// Usual flow: FLICK_SCREEN, then WAIT for bombing, then INTRO, then GAME. GAME can become
		// PAUSED, TUTORIAL_PAUSE, DEAD or OUTRO, and DEAD and OUTRO end in DONE, which becomes
		// LOADING. States with no case here, such as WAIT and LOADING, do nothing per frame.
		switch (gameState) {
		case GameState.INTRO:
			if(bombingMission)
				BombingIntroUpdate();
			else
				StrafeIntroUpdate();
			break;
		case GameState.GAME:
			GameUpdate();
			break;
		case GameState.PAUSED:
			PausedUpdate();
			break;
		case GameState.OUTRO:
			OutroUpdate();
			break;
		// DONE only advances the state. The scene change itself happens in LoadLevel, called from
		// FlickScreenContinue once the game is over.
		case GameState.DONE:
			//On Level end load corrisponding scene
			gameState = GameState.LOADING;
			break;
		case GameState.DEAD:
			DeadOutroUpdate();
			break;
		case GameState.FLICK_SCREEN:
			FlickScreenUpdate();
			break;
		case GameState.TUTORIAL_PAUSE:
			TutorialPausedUpdate();
			break;
		}
	}

	/// <summary>
	/// The activeInHierarchy checks avoid calling SetActive when the object is already in the
	/// wanted state. A hidden-controls flag turns the overlay off even during GAME.
	/// </summary>
	public virtual void SetTouchOverlay()
	{
		//Controll
		if(touchControllObj == null)
			return;

		if(!BindingTest.touchControllsHidden)
		{
			if(gameState == GameState.GAME)
			{
				if(!touchControllObj.activeInHierarchy)
					touchControllObj.SetActive(true);
			}
			else
			{
				if(touchControllObj.activeInHierarchy)
					touchControllObj.SetActive(false);
			}
		}
		else
		{
			if(touchControllObj.activeInHierarchy)
				touchControllObj.SetActive(false);
		}
	}

	/// <summary>
	/// Picks the next scene. A strafing tutorial counts as won only when every FODDER enemy was
	/// hit: 12 total and 12 hits is a win, 12 and 11 a loss. A bombing tutorial uses
	/// bombTargetsDestroyed.
	/// </summary>
	public virtual void LoadLevel()
	{
		// Desktop builds go to the Zenravia scene or the end-of-level scene. Mobile builds go
		// through the mobile menu with a chosen page.
		if(GlobalVars.BuildDevice() != buildDevices.Mobile)
		{
			if(ZenraviaScenes.TutorialEngaged)
			{
				//Reset zenravia script
				ZenraviaScenes.ZenraviaState = 0;

				if(bombingMission)
				{
					ZenraviaScenes.WinLose = bombTargetsDestroyed;
				}
				else
				{
					ZenraviaScenes.WinLose = ScoreCalcStrafing.GetTotalInt(EnemyTypes.FODDER) == ScoreCalcStrafing.GetHitsInt(EnemyTypes.FODDER);
				}

				Application.LoadLevel("ZenraviaScenes");
				
			}
			else
				Application.LoadLevel("EndLvlScene");
		}
		else
		{
			///Mobile
			///
			///Update Tutorial settings
			if(ZenraviaScenes.TutorialEngaged)
			{
				if(bombingMission)
				{
					ZenraviaScenes.WinLose = bombTargetsDestroyed;
				}
				else
				{
					ZenraviaScenes.WinLose = ScoreCalcStrafing.GetTotalInt(EnemyTypes.FODDER) == ScoreCalcStrafing.GetHitsInt(EnemyTypes.FODDER);
				}

				// After a mobile tutorial win, bombing leaves tutorial mode and opens the Flight
				// School menu. Strafing counts one more completed tutorial, keeps tutorial mode
				// on, saves and loads the Bombing level directly.
				if(ZenraviaScenes.WinLose)
				{
					if(bombingMission)
					{
						ZenraviaScenes.TutorialEngaged = false;
						MobileMenuManager.loadMenu = "Flight School";
					}
					else
					{
						//Update number of tutorials completed for farrahs dialogue
						SaveLoadData.currentSaveData.TutorialsComplete++;

						//Engage tutorial mode
						ZenraviaScenes.TutorialEngaged = true;
						//write out data
						SaveLoadData.SaveCurrentData();
						//Load Level
						LoadingScript.LoadLevel("Bombing");
						// Returning here skips the Mobile Menu load below, because the bombing
						// tutorial level is already loading.
						return;
					}
				}
				else
					MobileMenuManager.loadMenu = "Zenravia Page";
			} 
			else
				MobileMenuManager.loadMenu = "Flight Log";

			Application.LoadLevel("Mobile Menu");
		}
	}

	//level setup
	void BombingIntroSetup()
	{
		// If the level manager, target renderer or target text is missing, neither the target
		// image nor the score tables are set up.
		LevelBlockManager levelManager = LevelBlockManager.GetInstance();
		if(levelManager != null && bombingMissionTarget != null && bombingMissionTargetText != null)
		{
			Material targetMat = null;
			// The target material is loaded from the resources folder by the level's image name,
			// and the text gets the mission date.
			try
			{
				//Grab Material for current mission target
				targetMat = Resources.Load("Bombing Targets/" + levelManager.bombingImageName, typeof(Material)) as Material;
				//Set material up for current level
				bombingMissionTargetText.text = Diary.GetMissionDate();
			}
			catch(System.Exception e)
			{

			}

			if(targetMat != null)
			{
				bombingMissionTarget.gameObject.SetActive(true);
				bombingMissionTarget.material = targetMat;
			}
			else
			{
				//Save yourself from infinite targets
				screenFader.StartFadeOut();
				// Start runs after OnEnable, so with no material this replaces the FLICK_SCREEN
				// state with WAIT, starts the fader and hides the target.
				gameState = GameState.WAIT;
				bombingMissionTarget.gameObject.SetActive(false);
			}
	
			//Set up bombing mission targets
			numberOfBombingTargets = levelManager.onOfBombingTargets;
	
			//Score Calculation Setup
			{
				// ClearSlate runs before any SetupLevel call for this level.
				ScoreCalcBombing.ClearSlate();
	
				//Singular Targets
				List<BombingEnemyName> sBombNames = new List<BombingEnemyName>();
				foreach(LevelBlockManager.BombingTargetNameItem bombName in levelManager.bombNames)
				{
					try{
						// A target name must match a BombingEnemyName member exactly. Names that
						// fail to parse are logged and left out of the list.
						sBombNames.Add((BombingEnemyName)System.Enum.Parse(typeof(BombingEnemyName), bombName.targetName));
					}
					catch(System.Exception e)
					{
						Debug.Log("Enum parse fail.");
						continue;
					}
				}

				ScoreCalcBombing.SetupLevel(sBombNames);
	
				//groups
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.BOMBING_TARGET, levelManager.onOfBombingTargets);
				// Group totals per enemy type come from the level manager. BOMBING_TARGET uses the
				// same count as numberOfBombingTargets.
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.TRUCK, levelManager.bombingTrucks);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.MEDIC_TRUCK, levelManager.bombingMedicTrucks);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.MEDIC_BUILDING, levelManager.bombingMedicBuildings);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.STATIC_PLANE, levelManager.bombingStaticPlanes);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.DYNAMIC_PLANE, levelManager.bombingDynamicPlanes);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.AA_TURRET, levelManager.bombingTurretss);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.BUILDING, levelManager.bombingBuildings);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.TRAIN, levelManager.bombingTrains);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.BATTLE_SHIP, levelManager.bombingBattleShips);
				ScoreCalcBombing.SetupLevel(BombingEnemyTypes.AIR_ATTACKERS, levelManager.bombingAirAttackers);
			}
		}
	}

	/// <summary>
	/// Used by the pause menu's end-level delegate. It hides the menu, records the quit in the
	/// score tables and moves straight to OUTRO.
	/// </summary>
	public virtual void QuitGame()
	{
		//bombing level 
		if(bombingMission)
			ScoreCalcBombing.HasQuitGame();
		else
			ScoreCalcStrafing.HasQuitGame();

		//clear up menu
		HidePauseMenu();
		//Set game state
		gameState = GameState.OUTRO;

		//Start Fader
		if(screenFader != null)
			screenFader.gameObject.SetActive(true);

		//Engage finished Mission Results
		gameOverFlag = true;
		// With gameQuit set, OutroUpdate shows the fail message even when the win condition holds.
		gameQuit = true;

		//Mission over
		SFXSpawn.Paused = false;
		// The pause that opened the menu set Paused to true and the volume to zero, so both are
		// restored here.
		SFXSpawn.masterSFXVolume = 1;
	}

	/// <summary>
	/// Moves a bombing mission from the target-image WAIT into INTRO by starting the fader's
	/// fade-out. Without a fader, or outside bombing, nothing changes.
	/// </summary>
	public virtual void StartBombingGame()
	{
		if(bombingMission)
		{
			if(screenFader != null)
			{
				screenFader.StartFadeOut();
				gameState = GameState.INTRO;

				//Remove mob pop image
				if(bombingMissionTarget != null)
					bombingMissionTarget.gameObject.SetActive(false);
			}
		}
	}

	void BombingIntroUpdate()
	{
		if(screenFader != null && playerIntro != null)
		{
			// Effects volume follows the fade: a fade value of 0.25 gives a volume of 0.75.
			SFXSpawn.masterSFXVolume = 1-screenFader.GetCurrentFadeValue();

			// Both the fade and the player intro must be finished. The fader object is then turned
			// off, and UpdatePlayerDamage or UpdateGameEndPoints turn it back on for the outro.
			if((screenFader.done && playerIntro.GetDone()))
			{
				gameState = GameState.GAME;
				screenFader.gameObject.SetActive(false);

				//Start game play music, stop intro music
				MusicPlayer.LevelIntoPlaying = false;
			}
		}
	}

	#region FLICK_SCREEN_STUFF
	/// <summary>
	/// Finds and caches the grain controller and registers its callbacks, so the continue button
	/// appears after the fade-in and hides after the fade-out. The state becomes FLICK_SCREEN only
	/// when a controller exists.
	/// </summary>
	void FlickScreenSetUp()
	{
		//Set up grain screen
		if(flickController == null)
			flickController = FindObjectOfType(typeof(FilgrainController)) as FilgrainController;
		if(flickController != null)
		{
			flickController.FadeinCallBack = FlickScreenFadeInCallBack;
			flickController.FadeOutCallBack = FlickScreenFadeOutCallBack;
			flickController.ShowGrainScreen(false);

			//Start game intro music
			MusicPlayer.LevelIntoPlaying = true;

			//On new level reset
			gameState = GameState.FLICK_SCREEN;
		}
		
		//Set up continue button
		if(flickScreenContinueBtn != null)
			flickScreenContinueBtn.SetActive(false);
	}
	
	/// <summary>
	/// Makes the grain screen and its overlay visible with the given text.
	/// FlickScreenFadeInCallBack shows the continue button later.
	/// </summary>
	void FlickScreenShowText(string text)
	{
		//Set up grain screen
		if(flickController == null)
			flickController = FindObjectOfType(typeof(FilgrainController)) as FilgrainController;
		if(flickController != null)
		{
			flickController.ShowGrainScreen(true);
			flickController.SetText(text);
			flickController.ShowingOverlay(true);
		}
	}
	
	//Flicker Screen Update Function
	void FlickScreenUpdate()
	{
		// Effects volume is the inverse of the grain screen's fade value, so sound returns as the
		// screen fades away.
		if(flickController == null)
			flickController = FindObjectOfType(typeof(FilgrainController)) as FilgrainController;
		if(flickController != null)
			SFXSpawn.masterSFXVolume = 1-flickController.GetCurrentFadeVar();
	}

	//On button being pressed continue
	public virtual void FlickScreenContinue()
	{
		// The same button leaves the opening flick screen and, once the game is over, leaves the
		// level through LoadLevel.
		if(!GetGameOver())
		{
			//Stop Voice Over
			if(voiceOverManager != null)
				voiceOverManager.StopSounds();
			
			if(bombingMission)
			{
				// Bombing waits in WAIT until StartBombingGame is called. If the target renderer's
				// material has no main texture, the intro starts at once instead.
				gameState = GameState.WAIT;
				//Go straight to the intro if the target image has no texture
				if(bombingMissionTarget != null && bombingMissionTarget.material.mainTexture == null)
					gameState = GameState.INTRO;
			}
			else
				gameState = GameState.INTRO;
		}
		else
			LoadLevel();

		// The overlay and continue button are hidden in both cases.
		FilgrainController flickGrain = FindObjectOfType(typeof(FilgrainController)) as FilgrainController;
		if(flickGrain != null)
			flickGrain.ShowingOverlay(false);

		if(flickScreenContinueBtn != null)
			flickScreenContinueBtn.SetActive(false);
	}
	
	//On Controller fade in call back
	public virtual void FlickScreenFadeInCallBack()
	{
		if(flickScreenContinueBtn != null)
			flickScreenContinueBtn.SetActive(true);
	}
	
	public virtual void FlickScreenFadeOutCallBack()
	{
		FilgrainController flickGrain = FindObjectOfType(typeof(FilgrainController)) as FilgrainController;
		if(flickGrain != null)
			flickGrain.ShowGrainScreen(false);

		if(flickScreenContinueBtn != null)
			flickScreenContinueBtn.SetActive(false);
	}
	#endregion //FLICK_SCREEN_STUFF

	#region TUTORIAL_PAUSE
	/// <summary>
	/// GetPaused is true for every state except GAME and DEAD, so a tutorial pause starts only from
	/// those two. Returns true only when it started one.
	/// </summary>
	public virtual bool StartTutorialPause()
	{
		if(gameState != GameState.TUTORIAL_PAUSE && !GetPaused())
		{
			stateWhenTutorialPause = gameState;
			gameState = GameState.TUTORIAL_PAUSE;

			//Stop any sounds that are being played and prepare to be paused
			SFXSpawn.Paused = true;
			SFXSpawn.masterSFXVolume = 0;

			//spawn continue object
			if(continueObject != null)
			{
				// The continue object is spawned at the origin, and its instance is kept for
				// EndTutorialPause.
				continueObjectInstance = Instantiate(continueObject, new Vector3(0,0,0), Quaternion.identity) as Transform;
				continueObjectInstance.gameObject.SetActive(true);
			}

			return true;
		}
		else
			return false;
	}
	
	/// <summary>
	/// Ignored unless a tutorial pause is active. It restores the saved state and sound and removes
	/// the spawned continue object.
	/// </summary>
	public virtual void EndTutorialPause()
	{
		if(gameState == GameState.TUTORIAL_PAUSE)
		{
			gameState = stateWhenTutorialPause;

			//Turn off the silence
			SFXSpawn.Paused = false;
			SFXSpawn.masterSFXVolume = 1;

			//remove continue object
			if(continueObjectInstance != null)
				Destroy(continueObjectInstance.gameObject);
		}
	}
	
	void TutorialPausedUpdate()
	{
		
	}
	#endregion //TUTORIAL_PAUSE
	
	/// <summary>
	/// Unlike the bombing intro, this leaves the fader object active and sets volume through
	/// FlickScreenUpdate.
	/// </summary>
	void StrafeIntroUpdate()
	{
		if(screenFader != null && playerIntro != null)
		{
			if((screenFader.done && playerIntro.GetDone()))
			{
				gameState = GameState.GAME;

				//Start game play music, stop intro music
				MusicPlayer.LevelIntoPlaying = false;
			}
		}

		FlickScreenUpdate();
	}

	/// <summary>
	/// Per-frame play: pause input, level scroll, end-point movement, end-point lookup, then the
	/// death check.
	/// </summary>
	void GameUpdate()
	{
		if(pausedDruingIntro)
		{
			PauseFlipSwitch();
			pausedDruingIntro = false;
		}

		GetInput();
		UpdateLevelBlockManager();
		UpdateGameEndPoints();
		// The points are fetched after UpdateGameEndPoints, so on the frame they arrive they are
		// not moved yet.
		GetGameStartEndPoints();
		UpdatePlayerDamage();
	}

	void UpdatePlayerDamage()
	{
		if(playerDamage != null)
		{
			// The gameOverFlag and DEAD checks make death switch the state only once and never
			// after the level end has been reached.
			if(playerDamage.GetDead() && !gameOverFlag  && gameState != GameState.DEAD)
			{
				gameState = GameState.DEAD;
				gameOverFlag = true;
				// The fader is turned back on so the dead outro can fade in over the scene.
				screenFader.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// While paused only input is read, so the pause button can resume and nothing scrolls.
	/// </summary>
	void PausedUpdate()
	{
		GetInput();
	}
	
	#region MENU_STUFF
	/// <summary>
	/// Both show and hide reset the menu to its Main page and refresh it, so it reopens on Main.
	/// </summary>
	void ShowPauseMenu()
	{
		if(pauseMenuTrans != null)
		{
			//for pause menu
			if(pauseMenuController != null)
			{
				pauseMenuController.MenuState = PauseMenuState.Main;
				pauseMenuController.RefreshGUI();
			}

			pauseMenuTrans.gameObject.SetActive(true);
		}
	}
	void HidePauseMenu()
	{
		if(pauseMenuTrans != null)
		{
			//for pause menu
			if(pauseMenuController != null)
			{
				pauseMenuController.MenuState = PauseMenuState.Main;
				pauseMenuController.RefreshGUI();
			}

			pauseMenuTrans.gameObject.SetActive(false);
		}
	}
	#endregion //menu_stuff

	/// <summary>
	/// Waits for planeExited. On the first frame after that it starts the fade-in and picks the
	/// closing message. On later frames it moves to DONE once the fader reports done.
	/// </summary>
	void OutroUpdate()
	{
		bool intConversion = true;

		FlickScreenUpdate();

		//Outro for when player exits
		if(planeExited)
		{
			if(screenFader != null)
			{
				if(!startedFadeOut)
				{
					screenFader.StartFadeIn();
					startedFadeOut = true;

					//Show Success Or Damage Message - Tutorial
					if(ZenraviaScenes.TutorialEngaged)
					{
						if(bombingMission)
						{
							//Bombing
							if(bombTargetsDestroyed && !gameQuit)
							{
								// The first two tutorials get the "#TutVicNext" key, and later
								// ones get "#TutVic".
								if(SaveLoadData.currentSaveData.TutorialsComplete == 0 || SaveLoadData.currentSaveData.TutorialsComplete == 1)
									FlickScreenShowText(Translator.GetText("#TutVicNext"));
								else
									FlickScreenShowText(Translator.GetText("#TutVic"));
							}
							else
								FlickScreenShowText(Translator.GetText("#TutFail"));
						}
						else
						{
							//Strafing
							bool enemiesAllDown = (ScoreCalcStrafing.GetTotalInt(EnemyTypes.FODDER) == ScoreCalcStrafing.GetHitsInt(EnemyTypes.FODDER));

							if(enemiesAllDown && !gameQuit)
							{
								if(SaveLoadData.currentSaveData.TutorialsComplete == 0 || SaveLoadData.currentSaveData.TutorialsComplete == 1)
									FlickScreenShowText(Translator.GetText("#TutVicNext"));
								else
									FlickScreenShowText(Translator.GetText("#TutVic"));
							}
							else
								FlickScreenShowText(Translator.GetText("#TutFail"));
						}
					}
					else
					{
						//End of Level Endings
						if(bombingMission)
						{
							//Bombing
							if(ScoreCalcBombing.WonOrNot() && !gameQuit)
							{
								// A shot-down flag of true picks the BombShot ending over the
								// plain bombing victory.
								if(ScoreCalcBombing.PlayerPlaneShotDown == intConversion)
									FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.BombShot));
								else
									FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.BombVic));
							}
							else
								FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.BombFail));
						}
						else
						{
							//Strafing
							if(ScoreCalcStrafing.Success() && !gameQuit)
							{
								// Health thresholds: 0 or less gives StrafeShotDown, 1 or 2 gives
								// StrafeVicHD, and 3 or more gives StrafeVic.
								if(ScoreCalcStrafing.CurrentHealth <= 0)
									FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.StrafeShotDown));
								else if(ScoreCalcStrafing.CurrentHealth <= 2)
									FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.StrafeVicHD));
								else
									FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.StrafeVic));
							}
							else
							{
								if(ScoreCalcStrafing.CurrentHealth <= 0)
									FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.StrafeShotDown));
								else
									FlickScreenShowText(Translator.GetMissionEnding(EndingTypes.StrafeFail));
							}
						}
					}
				}
				else if(screenFader.done)
					gameState = GameState.DONE;
			}
		}
	}


	/// <summary>
	/// The death outro keeps the level scrolling and, after the plane exits, always shows a random
	/// shot-down message.
	/// </summary>
	void DeadOutroUpdate()
	{
		FlickScreenUpdate();
		UpdateLevelBlockManager();

		//Outro for when player exits
		if(planeExited)
		{
			//start fader
			if(screenFader != null)
			{
				if(!startedFadeOut)
				{
					screenFader.StartFadeIn();
					startedFadeOut = true;

					//Flick screen
					FlickScreenShowText(Translator.GetRandomMissionEndMsg (MESG_TYPES.playerShotDown));

				}
				else if(screenFader.done)
					gameState = GameState.DONE;
			}

			//calcualtion mark Level as dead
			if(bombingMission)
			{
				// These score flags are written again on every frame after the plane has exited,
				// not only once.
				if(playerDamage.health <= 0)
					ScoreCalcBombing.PlayerPlaneShotDown = true;
				else
					ScoreCalcBombing.PlayerPlaneShotDown = false;
			}
			else
			{
				ScoreCalcStrafing.PlayerHealthEndOfLevel(playerDamage.GetHealthPercent());

				if(playerDamage.health <= 0)
					ScoreCalcStrafing.PlayerPlaneShotDown = true;
				else
					ScoreCalcStrafing.PlayerPlaneShotDown = false;
			}
		}
	}
	
	//input controlls
	public virtual void GetInput()
	{
		if(BindingTest.ButtonDownGet(InputRequest.PAUSE))
			PauseFlipSwitch();
	}

	/// <summary>
	/// Works only from GAME or PAUSED and flips between them. Resuming restores sound and plays
	/// every particle system. Pausing mutes sound and pauses every particle system.
	/// </summary>
	public virtual void PauseFlipSwitch()
	{
		//make sure game state is enough so you can pause
		if(gameState == GameState.PAUSED || gameState == GameState.GAME) 
		{
			if(gameState == GameState.PAUSED)
			{
				//Silence SFX Switch
				SFXSpawn.Paused = false;
				SFXSpawn.masterSFXVolume = 1;

				//clear up menu
				HidePauseMenu();
				//Set game state
				gameState = GameState.GAME;
				
				//Start particle effects
				ParticleSystem[] particles = FindObjectsOfType(typeof(ParticleSystem)) as ParticleSystem[];
				foreach(ParticleSystem item in particles)
				{
					if(item != null)
						item.Play();
				}
				
				// Button bits are refreshed on both branches, right after the state changes.
				BindingTest.UpdateButtonBits();
			}
			else
			{
				
				//Silence SFX Switch
				SFXSpawn.Paused = true;
				SFXSpawn.masterSFXVolume = 0;

				//clear up menu
				ShowPauseMenu();
				//Set game state
				gameState = GameState.PAUSED;
				//pause particles
				ParticleSystem[] particles = FindObjectsOfType(typeof(ParticleSystem)) as ParticleSystem[];
				
				foreach(ParticleSystem item in particles)
				{
					if(item != null)
						item.Pause(false);
				}
				
				BindingTest.UpdateButtonBits();
				
			}
		}
	}
	
	//getters
	public virtual bool GetPaused()
	{
		//exclude intro history here
		if(gameState != GameState.GAME && gameState != GameState.DEAD)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Same as GetPaused, except that INTRO and OUTRO also count as not paused.
	/// </summary>
	public virtual bool GetIntroExcludedsPaused()
	{
		//exclude intro history here
		if(gameState != GameState.GAME && gameState != GameState.DEAD) {
			if(gameState == GameState.INTRO || gameState == GameState.OUTRO)
				return false;
			else
				return true;
		} else {
			return false;
		}
	}

	public virtual GameState GetGameState()
	{
		return gameState;
	}
	public virtual float GetScrollSpeed()
	{
		return gameScrollSpeed;
	}
	/// <summary>
	/// Returns 0 when either edge is missing, which stops world movement.
	/// </summary>
	public virtual float GetLandSize()
	{
		if(landEdgeBack != null && landEdgeForward != null)
			return Vector3.Distance(landEdgeForward.position, landEdgeBack.position);
		else
			return 0f;
	}
	/// <summary>
	/// Example: a land size of 100, a speed of -0.05 and a frame time of 0.02 give 100 * -0.001 =
	/// -0.1 per frame.
	/// </summary>
	public virtual float GetWorldMovement()
	{
		//calculate and set new position
		return GetLandSize() * (gameScrollSpeed * Time.deltaTime);
	}
	
	//Update Functions
	void UpdateLevelBlockManager()
	{
		// The world scrolls by moving the level block offset along z. A negative speed pushes it
		// toward negative z.
		if(LevelBlockManager.GetInstance() != null)
			LevelBlockManager.GetInstance().blockOffset.z += GetWorldMovement();
	}
	
	void GetGameStartEndPoints()
	{
		//If not got then get the points from the level block manager
		if(!levelStartEndPointsGot)
		{
			LevelBlockManager levelBlockMngr = LevelBlockManager.GetInstance();
			if(levelBlockMngr != null)
			{
				// The positions are copied only after the manager marks them as set, and they are
				// copied once.
				if(levelBlockMngr.gameStartEndSet)
				{
					levelStartPoint = levelBlockMngr.gameStartPos;
					levelEndPoint = levelBlockMngr.gameEndPos;
					levelStartEndPointsGot = true;
				}
			}
		}
	}

	public virtual bool GetGameOver()
	{
		return gameOverFlag;
	}

	//Bombing target destroyed
	public virtual void BombingTargetDestroyed()
	{
		// Outside bombing missions this does nothing. Example: with 3 targets, the third call
		// brings the count to 0 and sets bombTargetsDestroyed.
		if(bombingMission == false) return;

		--numberOfBombingTargets;

		if(numberOfBombingTargets <= 0)
            bombTargetsDestroyed = true;
	}
	/// <summary>
	/// Moves the cached start and end points with the world each frame, and treats the end passing
	/// z 0 as reaching the level end.
	/// </summary>
	void UpdateGameEndPoints()
	{
		if(levelStartEndPointsGot)
		{
			levelStartPoint.z += GetWorldMovement();
			levelEndPoint.z += GetWorldMovement();

			// Example: an end z of 5 with -0.1 per frame reaches 0 after about 50 frames. The
			// outro and score flags are set only when the game is not already over. gameOverFlag
			// is then set on every frame after that.
			if(levelEndPoint.z <= 0)
			{
				//Stop play
				if(!gameOverFlag && gameState != GameState.OUTRO)
				{
					gameState = GameState.OUTRO;
					screenFader.gameObject.SetActive(true);

					//on level end make calculation
					if(bombingMission)
					{
						Debug.Log("Inform menu if all targets where destroyed");
						if(bombTargetsDestroyed)
							Debug.Log("Player Won");
						else
							Debug.Log("Player Lost :(");

						// The health result is recorded once, when the outro begins.
						if(playerDamage.health <= 0)
							ScoreCalcBombing.PlayerPlaneShotDown = true;
						else
							ScoreCalcBombing.PlayerPlaneShotDown = false;
					}
					else
					{
						ScoreCalcStrafing.PlayerHealthEndOfLevel(playerDamage.GetHealthPercent());

						if(playerDamage.health <= 0)
							ScoreCalcStrafing.PlayerPlaneShotDown = true;
						else
							ScoreCalcStrafing.PlayerPlaneShotDown = false;
					}
				}

				//if on level end
				gameOverFlag = true;
			}
		}
	}

	//Set the plane colour
	void SetPlaneColour()
	{
		// All four planes are turned off first, so that exactly the one chosen below ends up
		// active. Colour 0 is yellow, 1 black, 2 green, 3 purple, and any other value falls back
		// to yellow.
		GlobalVars.RestrictColorOptions();

		//First Make sure they are all off
		if(yellowPlane != null)
			yellowPlane.SetActive(false);
		if(greenPlane != null)
			greenPlane.SetActive(false);
		if(purplePlane != null)
			purplePlane.SetActive(false);
		if(blackPlane != null)
			blackPlane.SetActive(false);

		int planeColour = saveLoadSettings.currentSettingsData.planeColour;

		//Yellow is designated by a 0
		if(planeColour == 0)
		{
			if(yellowPlane != null)
				yellowPlane.SetActive(true);
		}
		else if(planeColour == 1)
		{
			//Black
			if(blackPlane != null)
				blackPlane.SetActive(true);
		}
		else if(planeColour == 2)
		{
			//Green
			if(greenPlane != null)
				greenPlane.SetActive(true);
		}
		else if(planeColour == 3)
		{
			//Purple
			if(purplePlane != null)
				purplePlane.SetActive(true);
		}
		else
		{
			//Yellow
			if(yellowPlane != null)
				yellowPlane.SetActive(true);
		}
	}
}
