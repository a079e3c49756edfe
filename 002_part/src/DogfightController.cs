/*
 * Runs one dogfight level as a state machine held in the static OutputState. Start resets static
 * flags left from an earlier level, spawns the mission's bombers, pilots, anti-air and balloons,
 * and builds the cached ally target list. Each frame, Update prunes the target caches, applies the
 * mission's win or loss rule, freezes GlobalSpeed and shows the text camera outside play, then
 * calls EstablishFlickyScreen to choose the overlay text and apply pause. OnGUI waits out a short
 * input delay, then turns a click or confirm press into the next state or scene. Other scripts
 * report events through six static methods, four of which act only while OutputState is
 * GamePlaying.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public partial class DogfightController : MonoBehaviour
{
	/// <summary>
	/// Defaults to true. In that case Start spawns nothing, Update forces OutputState to
	/// GamePlaying every frame, and the mission win and loss checks are skipped.
	/// </summary>
	public bool DebugMode = true;
	
    public GameObject mobileControllObject;
    /// <summary>
    /// EstablishFlickyScreen sets this once an ending state is shown. Start clears it because
    /// static fields keep their values across scene loads.
    /// </summary>
    public static bool LevelOver;
    /// <summary>
    /// Set only when PlayerDiedCut's delay has run out, just before it loads the next scene.
    /// </summary>
    public static bool LevelOverClearOutcome;
    public static bool Paused;
    public Transform PauseMenu;
	
	public static bool TutorialMission;
	
	public Textwrap3DObj ActiveTextObj;
	/// <summary>
	/// Scales the tutorial balloon's position; at the default of 10 the balloon is placed at (0,
	/// 600, -400).
	/// </summary>
	public static float LevelSize = 10;
	/// <summary>
	/// Update sets this to 0 whenever play is not running or the game is paused, and to 1
	/// otherwise.
	/// </summary>
	public static float GlobalSpeed = 1;
	/// <summary>
	/// OnGUI clears this on its first call after the input delay and reads input only on later
	/// calls.
	/// </summary>
	public static bool WaitOneFrame = true;
	
	public GameObject MainCam;
	public GameObject TextCam;
	public NewTextControl TextCamController;
	
	/// <summary>
	/// Current phase of the level; most of Update, EstablishFlickyScreen and OnGUI branches on this
	/// value.
	/// </summary>
	public static OutputStates OutputState;
	public static int EnemyPlanesPoss;
	public Transform PlanePrefab;
	public Transform AntiAirPrefab;
	public Transform BalloonPrefab;
	public static string[] AllyPlaneTypes;
	public static int AllyPlanePoss;
	public static bool OutOfBounds;
	public VoiceOverManager voiceOver;
	public bool DebugInfo;
	public static bool WonTutorial;
	/// <summary>
	/// Counts down only while OutputState is not GamePlaying and is reset to 0.5 during play, so
	/// OnGUI ignores input for half a second after each change out of play.
	/// </summary>
	public float allowInputTimer = 0.5f;
	/// <summary>
	/// Same countdown pattern as allowInputTimer but one second long; the continue prompt appears
	/// only once it reaches zero.
	/// </summary>
	public float PleaseClickTiemr = 1;
	/// <summary>
	/// Refreshed from the ally cache count in Start and every Update; it counts every cached ally
	/// entry, including one whose root is named PlayerPlane.
	/// </summary>
	public int ExpectedAllyNBR;
	public static bool BomberDestroyed;
	public static bool PlaneEsscaped;
	public static bool DefendeeKilled;
	public static bool WasPlayerThatShotPlane;
	/// <summary>
	/// Lazily built caches filled by getTargets. Entries leave through tidyList once their
	/// transform is null or destroyed, but this class adds no objects created after a cache is
	/// built.
	/// </summary>
	public static List<CurrentTarget> CurrentTargetsAlly = new List<CurrentTarget>();
	public static List<CurrentTarget> CurrentTargetsEnemy = new List<CurrentTarget>();
	/// <summary>
	/// Cache-built flags; Start clears both so the first getTargets call in a new level rebuilds
	/// from the scene.
	/// </summary>
	public static bool haveSetTargetsAlly = false;
	public static bool haveSetTargetsEnemy = false;
	
	/// <summary>
	/// Latch so that each ending state's text and one-time effects run on the first frame only, not
	/// on every EstablishFlickyScreen call.
	/// </summary>
	private bool LevelOverNow;
	public static bool GunPermaJam;
	/// <summary>
	/// Grows by 2 per second while the continue prompt shows, so its alpha reaches 1 after half a
	/// second.
	/// </summary>
	public float FadeEffect;
	public GUISkin newSkin;
	public Texture2D PleaseClickButton;
	public float Scale = 0.89f;
	public float ScaleOffset = 0.0f;
	public static string OverlayText;
	public bool EndLevelSetup;
	public float CountdownTillClosable;
	/// <summary>
	/// Set once an ending click starts a scene load; after that OnGUI only clears
	/// DogfightCalculations.UsedPositions and reads no more input.
	/// </summary>
	public bool LEVELOOOOOOOVER;
	/// <summary>
	/// Delay in seconds before PlayerDiedCut loads the death scene; each call subtracts that
	/// frame's delta time.
	/// </summary>
	public float GiveItASec = 0.2f;

    //Start Up
    public virtual void Start()
    {
		// Every static flag is reset first, because statics survive from the previous level and a
		// stale end state or cache would otherwise carry over.
		haveSetTargetsAlly = false;
		haveSetTargetsEnemy = false;
        LevelOver = false;
        LevelOverClearOutcome = false;
        BindingTest.CurrentLevelType = CurrentLevel.Dogfight;
		GunPermaJam = false;
		WasPlayerThatShotPlane = false;
        OutputState = OutputStates.GameIntro;
        Paused = false;
		
		MusicPlayer.LevelIntoPlaying = true;

        BindingTest.SetDefaultsorSettings();
		
		// Cleared before any of the spawn calls below uses CalcDogfightLocation.
		DogfightCalculations.UsedPositions = null;
		
		WonTutorial = false;
		PlaneEsscaped = false;
		BomberDestroyed = false;
		DefendeeKilled = false;
		
        // Normal missions spawn from mission data, the tutorial builds its own fixed set, and
        // debug mode spawns nothing.
        if (!DebugMode && !TutorialMission)
        {
			//Spawn Things According To Info
			if (GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyBomberGettingPast)
			{
				SpawnBomberEnemy();
			}
			if (GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBomber)
			{
				SpawnBomberAlly();
			}
			
				SpawnEnemyPilots();

			// Skipped when the diary's pilot list is empty, because SpawnAllyPilots parses each
			// '|'-separated entry as an integer.
			if(Diary.GetAllyPilotsList() != "")
			{
				SpawnAllyPilots();
			}
			
			SpawnAntiAir();
			
			SpawnBalloon();

            ScoreCalc.SetupMatch(1);
        }
		else
			if (TutorialMission)
				SettupTutorial();
	    
		CalcOutroText(false);
		// Runs after spawning, so the ally cache, built on this first call, already holds the
		// planes created above.
		ExpectedAllyNBR = getTargets(true).Count;
		
		BindingTest.UpdateButtonBits();
    }
	
	/// <summary>
	/// Builds the tutorial: one enemy-side balloon moved to fixed coordinates scaled by LevelSize,
	/// and five allied planes at skill 0 placed by CalcDogfightLocation.
	/// </summary>
	public virtual void SettupTutorial()
	{
		Transform _thisPlaneAlly = (Transform)(Instantiate(BalloonPrefab,DogfightCalculations.CalcDogfightLocation(false,0, false), Quaternion.identity));
	    var scriptComponentPlc = _thisPlaneAlly.GetComponent("Balloon") as Balloon;
		//balloon
		_thisPlaneAlly.position = new Vector3(_thisPlaneAlly.position.x,60 * LevelSize,_thisPlaneAlly.position.z);
		// With the line above, this sets y, then x, then z; with LevelSize 10 the balloon ends at
		// (0, 600, -400).
		_thisPlaneAlly.position = new Vector3(0 * LevelSize,_thisPlaneAlly.position.y,_thisPlaneAlly.position.z);
		_thisPlaneAlly.position = new Vector3(_thisPlaneAlly.position.x,_thisPlaneAlly.position.y,-40 * LevelSize);
		// False puts the balloon on the enemy side, the same flag value the enemy spawns use.
		scriptComponentPlc.AlliesTrueEnemiesFalse = false;
		scriptComponentPlc.BalloonTutorial = true;
		for(int l = 0; l < 5;l++)
		{
		//Plane
			Transform _thisPlaneFriend = (Transform)(Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(true,0, false), Quaternion.identity));
	        var scriptComponentFriend = _thisPlaneFriend.GetComponent("DestructableObject") as DestructableObject;
			scriptComponentPlc.PlaneID = 999;
			scriptComponentFriend.AlliesTrueEnemiesFalse = true;
			scriptComponentFriend.SkillIfAny = 0;
		}
	}
	
	/// <summary>
	/// Spawns one enemy plane with SkillIfAny 11, above the 0 to 9 range SpawnAllyPilots gives
	/// pilots; SpawnBomberAlly differs only in side.
	/// </summary>
	public virtual void SpawnBomberEnemy()
	{
        Transform _thisPlaneEnemy = (Transform)(Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(false,0, false), Quaternion.identity));
	    var scriptComponent = _thisPlaneEnemy.GetComponent("DestructableObject") as DestructableObject;
		scriptComponent.AlliesTrueEnemiesFalse = false;
		scriptComponent.SkillIfAny = 11;
	}
	
	public virtual void SpawnBomberAlly()
	{
        Transform _thisPlaneEnemy = (Transform)(Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(true,0, false), Quaternion.identity));
	    var scriptComponent = _thisPlaneEnemy.GetComponent("DestructableObject") as DestructableObject;
		scriptComponent.AlliesTrueEnemiesFalse = true;
		scriptComponent.SkillIfAny = 11;
	}
	
	/// <summary>
	/// Spawns the mission's enemy anti-air count first, then the ally count; the location call's
	/// second argument is 1 here, where planes and balloons pass 0.
	/// </summary>
	public virtual void SpawnAntiAir()
	{
		for(int i = 0; i < GetDogfightInfo.GetAntiAirNumbers(false); i++)
		{
			Transform _antiAir = (Transform)(Instantiate(AntiAirPrefab,DogfightCalculations.CalcDogfightLocation(false,1, false), Quaternion.identity));
		    var AAscript = _antiAir.GetComponent("DogFightTurretAngleController") as DogFightTurretAngleController;
			AAscript.Ally = false;
		}
		for(int i = 0; i < GetDogfightInfo.GetAntiAirNumbers(true); i++)
		{
			Transform _antiAir = (Transform)(Instantiate(AntiAirPrefab,DogfightCalculations.CalcDogfightLocation(true,1, false), Quaternion.identity));
		    var AAscript = _antiAir.GetComponent("DogFightTurretAngleController") as DogFightTurretAngleController;
			AAscript.Ally = true;
		}
	}
	
	/// <summary>
	/// Balloons go to a fixed height of 360, not scaled by LevelSize as the tutorial balloon is.
	/// </summary>
	public virtual void SpawnBalloon()
	{
		for(int i = 0; i < GetDogfightInfo.GetBalloons(false); i++)
		{
			Transform _balloon = (Transform)(Instantiate(BalloonPrefab,DogfightCalculations.CalcDogfightLocation(false,0, false), Quaternion.identity));
			_balloon.position = new Vector3(_balloon.position.x,360,_balloon.position.z);
		    var balloonScript = _balloon.GetComponent("Balloon") as Balloon;
			balloonScript.AlliesTrueEnemiesFalse = false;
			
		}
		for(int i = 0; i < GetDogfightInfo.GetBalloons(true); i++)
		{
			Transform _balloon = (Transform)(Instantiate(BalloonPrefab,DogfightCalculations.CalcDogfightLocation(true,0, false), Quaternion.identity));
			_balloon.position = new Vector3(_balloon.position.x,360,_balloon.position.z);
		    var balloonScript = _balloon.GetComponent("Balloon") as Balloon;
			balloonScript.AlliesTrueEnemiesFalse = true;
			
		}
	}
	
	
	public virtual void SpawnAllyPilots()
	{
		string[] Pilots;
		// Splits on the '|' character. Every segment must be an integer pilot ID, because
		// int.Parse throws a FormatException otherwise, for example on an empty segment from a
		// doubled or trailing '|'.
		Pilots =  Diary.GetAllyPilotsList().Split("|"[0]);
		if(Pilots.Length >= 0)
		{
			for(int i = 0; i < Pilots.Length;i++)
			{
			
				Transform _thisPlaneFriend = (Transform)(Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(true,0, false), Quaternion.identity));
		        var scriptComponentFriend = _thisPlaneFriend.GetComponent("DestructableObject") as DestructableObject;
				scriptComponentFriend.PlaneID = int.Parse(Pilots[i]);
				scriptComponentFriend.AlliesTrueEnemiesFalse = true;
				// Skill adds hidden kills to the recorded kills, which come back as a string and
				// are parsed.
				int _skillLevel = SquadronRec.GetSpecificHiddenKills(int.Parse(Pilots[i])) + int.Parse(SquadronRec.GetSpecificKills(int.Parse(Pilots[i])));
				// Integer division by 9, then clamp: 4 kills give 0, 45 give 5, and 100 give 11,
				// which is clamped to 9.
				_skillLevel = Mathf.Clamp((_skillLevel/9),0,9);
				scriptComponentFriend.SkillIfAny = _skillLevel;
			
			}	
		}
		
		
	}

    //EVER-FRAME
    public virtual void Update()
    {
		// Drops at most one destroyed entry from each cache per frame; see tidyList.
		tidyList();
        //INCASE
        if (OutputState == OutputStates.Dead)
        {
            // While Dead, PlayerDiedCut runs every frame, so its GiveItASec countdown advances
            // even without a click.
            PlayerDiedCut();
        }


        // Outside play, or when paused, the text camera is shown and GlobalSpeed is 0.
        if (OutputState != OutputStates.GamePlaying || Paused == true)
        {
			if(TextCam.active == false)
				TextCam.SetActive(true);
			GlobalSpeed = 0;
		}
        else
        {
			GlobalSpeed = 1;
            // The text camera is hidden only once its controller's fade value has reached zero, so
            // it is not cut off mid-fade.
            if (TextCam.active == true && TextCamController.CurrentFadeVar <= 0)
			TextCam.SetActive(false);
        }
        
        // Touch controls show only during unpaused play, and only when
        // BindingTest.touchControllsHidden is false.
        if (mobileControllObject != null)
        {

            if (OutputState != OutputStates.GamePlaying || Paused == true)
            {
                if (mobileControllObject.active == true)
                    mobileControllObject.SetActive(false);
            }
            else
            {
                if (BindingTest.touchControllsHidden == true)
                {
                    if (mobileControllObject.active == true)
                        mobileControllObject.SetActive(false);
                }
                else if (mobileControllObject.active == false)
                    mobileControllObject.SetActive(true);
            }
        }
        if (OutputState == OutputStates.TutorialPause)
        {
            TextCam.SetActive(true);
        }
		
		BindingTest.UpdateButtonBits();
		
		
        // Both input timers count down outside play and reset during play, so every exit from play
        // restarts them.
        if (OutputState != OutputStates.GamePlaying)
        {
            PleaseClickTiemr -= Time.deltaTime;
            allowInputTimer -= Time.deltaTime;
        }
        else
        {
            PleaseClickTiemr = 1;
			allowInputTimer = 0.5f;
        }



        if (OutputState == OutputStates.GameIntro)
            MusicPlayer.LevelIntoPlaying = true;
        else
            MusicPlayer.LevelIntoPlaying = false;

        // Debug mode overrides any state set earlier in this frame, end states included.
        if (DebugMode == true)
            OutputState = OutputStates.GamePlaying;

        if (TutorialMission == true)
            TrainingMission();
        else
        {
            if (!DebugMode)
            {
                // Each mission type decides Victory or Failure every frame from the enemy cache
                // and the static flags that other scripts set.
                if (GetDogfightInfo.GetMissionType() == ObjectiveType.DestroyAllEnemies || GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBalloon || GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
                    ElliminateAllMode();

                if (GetDogfightInfo.GetMissionType() == ObjectiveType.DestroyEnemyBalloon)
                    BalloonBusting();
				
				// An escaped plane fails the mission even if enemies remain; otherwise clearing
				// the enemies wins.
				if (GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyGettingPast)
				{
					if(PlaneEsscaped == true)
					{
						OutputState = OutputStates.Failure;
					}
					else
					{
						ElliminateAllMode();
					}
				}
				if (GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyBomberGettingPast)
				{
                        ElliminateBomber();
				}
				if (GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBomber)
				{
					if(DefendeeKilled == true)
					{
						OutputState = OutputStates.Failure;
					}
					else
					{
						ElliminateAllMode();
					}
				}
            }
            
        }
		ExpectedAllyNBR = getTargets(true).Count;
		
		// Pause toggles only during play. It is read before EstablishFlickyScreen, so the pause
		// menu and SFX mute change in the same frame.
		if(OutputState == OutputStates.GamePlaying && BindingTest.ButtonDownGet(InputRequest.PAUSE))
		{
			Paused = !Paused;
		}
		
		EstablishFlickyScreen();
    }

    //MY FUNCTIONS
	public virtual void CalcOutroText(bool LostGuy)
	{
		
	}
	/// <summary>
	/// Ends the tutorial once the enemy cache is empty: victory only if WasPlayerThatShotPlane is
	/// set, otherwise loss. This counts every cached enemy, unlike the filtered count in
	/// ElliminateAllMode.
	/// </summary>
	public virtual void TrainingMission()
	{
		
		int _gameobjects = getTargets(false).Count;
		
		
		if(_gameobjects == 0)
		{
			if(WasPlayerThatShotPlane == true)
				OutputState = OutputStates.TutorialVictory;
			else
				OutputState = OutputStates.TutorialLoss;
		}
	}
	
	/// <summary>
	/// Wins when no counted enemies remain or as soon as BomberDestroyed is set; the
	/// BomberDestroyed check ignores DebugMode and TutorialMission.
	/// </summary>
	public virtual void ElliminateBomber()
	{
		List<CurrentTarget> _enemylist = getTargets(false);
		int _gameobjects = 0;
		
		for(int l = 0; l < _enemylist.Count;l++)
		{
			// Entries named as the big gun clone or DeadDestructable are not counted, so they do
			// not hold the level open.
			if(_enemylist[l].targetName != "Big Gun Dog Fight(Clone)" && _enemylist[l].targetName != "DeadDestructable") 
			{
				_gameobjects++;
			}

		}
		
		if (!DebugMode)
            if (!TutorialMission)
                if (_gameobjects == 0)
                    OutputState = OutputStates.Victory;
		
		if(BomberDestroyed == true)
		{
			OutputState = OutputStates.Victory;
		}
	}
	
	
	
	
	
	/// <summary>
	/// Wins when every remaining cached enemy is a big gun clone or is named DeadDestructable; an
	/// empty cache also wins. Example: three planes and one big gun are cached, the planes are
	/// destroyed and pruned by tidyList over three frames, the count reaches 0, and the state
	/// becomes Victory.
	/// </summary>
	public virtual void ElliminateAllMode()
	{
		var _enemylist = getTargets(false);
		int _gameobjects = 0;
		
		for(int l = 0; l < _enemylist.Count;l++)
		{
			if(_enemylist[l].targetName != "Big Gun Dog Fight(Clone)" && _enemylist[l].targetName != "DeadDestructable") 
			{
				_gameobjects++;
			}

		}
		
		if (!DebugMode)
            if (!TutorialMission)
                if (_gameobjects == 0)
                    OutputState = OutputStates.Victory;
	}
	/// <summary>
	/// Counts only enemy entries named as a balloon clone, so other enemies can still be alive when
	/// the level is won.
	/// </summary>
	public virtual void BalloonBusting()
	{
		var _enemylist = getTargets(false);
		int _gameobjects = 0;
		for(int l = 0; l < _enemylist.Count;l++)
		{
			if(_enemylist[l].targetName == "Balloon(Clone)" || _enemylist[l].targetName == "BalloonMobile(Clone)") 
			{
				_gameobjects++;
			}

		}
		
		if (!DebugMode)
            if (!TutorialMission)
                if (_gameobjects == 0)
                    OutputState = OutputStates.Victory;
	}
 	public virtual void DefendArea()
    {
		int _gameobjects = getTargets(false).Count;

    }

    public virtual void DefendBomber()
    {
    }
	
	/// <summary>
	/// Both cases enter GunJammed. The flag only chooses the overlay text, and a click in OnGUI
	/// returns to play either way.
	/// </summary>
	public static void GunsJammed(bool Perma)
	{
		if(OutputState == OutputStates.GamePlaying)
		{
			if(Perma == true)
			{
				GunPermaJam = true;
				OutputState = OutputStates.GunJammed;
			}
			else
			{
				GunPermaJam = false;
				OutputState = OutputStates.GunJammed;
			}
		}
	}

    /// <summary>
    /// Ignored unless play is running, so a shoot-down after another ending does not replace that
    /// ending.
    /// </summary>
    public static void ShotDown()
    {
        if (OutputState == OutputStates.GamePlaying)
            OutputState = OutputStates.ShotDown;
    }

    /// <summary>
    /// Marks the score as ditched only once, since later calls find the state already changed.
    /// </summary>
    public static void DitchedPlane()
    {
        if (OutputState == OutputStates.GamePlaying)
        {
            OutputState = OutputStates.Ditch;
            ScoreCalc.Ditched = true;
        }
            
    }

    /// <summary>
    /// Applies from any state, unlike the play-only events above.
    /// </summary>
    public static void PlayerKilled()
    {
        if (OutputState != OutputStates.Dead)
            OutputState = OutputStates.Dead;
    }
	
	public static void FailledObjective()
	{
		if(OutputState == OutputStates.GamePlaying)
		{
			OutputState = OutputStates.Failure;
		}
	}
	
	/// <summary>
	/// Applies from any state except Dead; a click in OnGUI returns to play.
	/// </summary>
	public static void OutOfMap()
	{
		if (OutputState != OutputStates.Dead)
			OutputState = OutputStates.AboutToTurn;
	}
	
	/// <summary>
	/// Turns OutputState into overlay text, end-of-level bookkeeping, text-camera switching and
	/// pause effects; it runs last in every Update.
	/// </summary>
	public virtual void EstablishFlickyScreen()
	{
		if(OutputState == OutputStates.GameIntro)
		{
			if(TutorialMission == false)
			{
				// Runs on every intro frame, so StartSound is called repeatedly until the click in
				// OnGUI stops the voice-over.
				OverlayText = Diary.GetMissionIntroText();
				if(voiceOver != null)
					voiceOver.StartSound();
			}
			else
			{
				OverlayText = Translator.GetText("#TutDog");
			}
	
		}
		if(OutputState == OutputStates.AboutToTurn)
		{
			OverlayText = Translator.GetText("#LeftArea");
		}
		if(OutputState == OutputStates.GunJammed)
		{
			if(GunPermaJam == true)
			{
				OverlayText = Translator.GetText("#GunPermaJam");
			}
			else
			{
				OverlayText = Translator.GetRandomMissionEndMsg(1) as string;
			}
		}
		// Ending blocks set LevelOver every frame but use LevelOverNow so that the text, the
		// LvlEnd flag and scoring calls happen once.
		if (OutputState == OutputStates.Victory)
        {
            LevelOver = true;

            if (!LevelOverNow)
            {
                LevelOverNow = true;
                OverlayText = Translator.GetRandomMissionEndMsg(1) as string;
                LvlEnd.DogfightWon = true;
				
				// Counts ally entries that still have a DestructableObject; getTargets nulls the
				// player's entry, so only wingmen are counted.
				int _tempAlliesLeft = 0;//count the planees
				List<CurrentTarget> _allyList = getTargets(true);
				for(int l = 0; l < _allyList.Count; l++)
					if(_allyList[l].objectScript != null)
						_tempAlliesLeft++;
				// The all-wingmen-dead ending needs both zero wingmen left and a non-empty pilot
				// list, so a mission flown alone uses the other ending.
				if(_tempAlliesLeft == 0 && Diary.GetAllyPilotsList() != "")
				{
					OverlayText = Translator.GetMissionEnding(EndingTypes.DogAllWingmenDead);
				}
				else
				{
					OverlayText = Translator.GetMissionEnding(EndingTypes.DogLostNoneWin);
				}
            }
            
        }
		if(OutputState == OutputStates.Failure)
		{
			LevelOver = true;

            if (!LevelOverNow)
            {
                LevelOverNow = true;
                LvlEnd.DogfightWon = false;
				OverlayText = Translator.GetMissionEnding(EndingTypes.DogFailure);
            }
		}
        if (OutputState == OutputStates.Ditch)
        {
            LevelOver = true;

            // In the tutorial, ditching and dying switch to TutorialLoss instead of showing a
            // mission ending.
            if (TutorialMission == false)
            {
                if (!LevelOverNow)
                {
                    LevelOverNow = true;
                    LvlEnd.DogfightWon = false;
					OverlayText = Translator.GetMissionEnding(EndingTypes.DogDitch);
                }
            }
            else
                OutputState = OutputStates.TutorialLoss;
        }
        if (OutputState == OutputStates.ShotDown)
        {
            LevelOver = true;

            if (!LevelOverNow)
            {
                LevelOverNow = true;
                LvlEnd.DogfightWon = false;

                ScoreCalc.PlayerShotDown();

                OverlayText = Translator.GetMissionEnding(EndingTypes.DogShotDown);
            }
        }
        if (OutputState == OutputStates.Dead)
        {
            LevelOver = true;

            if (!TutorialMission)
            {
                if (!LevelOverNow)
                {
                    LevelOverNow = true;
                    LvlEnd.DogfightWon = false;

                    OverlayText = "";
					// Called once here as well as from Update; each call shortens the remaining
					// GiveItASec delay.
					PlayerDiedCut();
                }
            }
            else
                OutputState = OutputStates.TutorialLoss;
        }
		
		if(OutputState == OutputStates.TutorialVictory)
		{
			
            // The next-step text is used while the saved tutorial count is 0 or 1.
            if (SaveLoadData.currentSaveData.TutorialsComplete == 0 || SaveLoadData.currentSaveData.TutorialsComplete == 1)
                OverlayText = Translator.GetText("#TutVicNext");
            else
                OverlayText = Translator.GetText("#TutVic");

            ZenraviaScenes.WinLose = true;

				
		}
		if(OutputState == OutputStates.TutorialLoss)
		{
			OverlayText = Translator.GetText("#TutFail");
            ZenraviaScenes.WinLose = false;
		}

        if (OutputState == OutputStates.BaetGane)
        {
            OverlayText = "BeatgameTEst";
        }
		
		// The text camera and text object are off during play, the tutorial pause and death, and
		// on in every other state.
		if(OutputState == OutputStates.GamePlaying || OutputState == OutputStates.TutorialPause || OutputState == OutputStates.Dead)
		{
			TextCamController.OnOff = false;
			ActiveTextObj.ActiveAtm = false;
		}
		else
		{
			TextCamController.OnOff = true;
			ActiveTextObj.ActiveAtm = true;
		}
		
		
		
		// Pause mutes SFX through the master volume and shows the pause menu; unpausing restores
		// volume 1 and hides the menu.
		if(Paused == true)
		{
			SFXSpawn.masterSFXVolume = 0;
			SFXSpawn.Paused = true;
			
			if(PauseMenu.gameObject.active == false)
			{
				PauseMenu.gameObject.SetActive(true);
			}
		}
		else
		{
			SFXSpawn.masterSFXVolume = 1;
			
			SFXSpawn.Paused = false;
			
			
			if(PauseMenu.gameObject.active == true)
			{
				PauseMenu.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Waits GiveItASec seconds, then marks the outcome clear and loads a scene: the newspaper for
	/// the last mission, the mobile menu's dead screen, Bustplane on PC, or else BustplaneiPad.
	/// Update, EstablishFlickyScreen and OnGUI all call it, and every call in a frame subtracts
	/// that frame's delta, so the 0.2 s default can pass in fewer frames.
	/// </summary>
	public virtual void PlayerDiedCut()
	{
        GiveItASec -= Time.deltaTime;

        if (GiveItASec <= 0)
        {
            LevelOverClearOutcome = true;

            if (GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
            {
                NewsPaperScript.LastMission = true;
                NewsPaperScript.NewsPaperState = NewsPState.LastMishorrible;
                Application.LoadLevel("Newspaper");
            }
            else
                if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                {
                    MobileMenuManager.loadMenu = "Dead Screen";
                    Application.LoadLevel("Mobile Menu");
                }
                else
                    if (GlobalVars.BuildDevice() == buildDevices.PC)
                        Application.LoadLevel("Bustplane");
                    else
						Application.LoadLevel("BustplaneiPad");
        }
	}
	/// <summary>
	/// Once allowInputTimer has run out, draws the fading continue prompt and maps each non-play
	/// state to its next state or scene on a mouse click or a confirm or shoot press. Unity can
	/// call OnGUI several times per frame, once per GUI event.
	/// </summary>
	public virtual void OnGUI()
	{
		if(allowInputTimer<= 0)
		{
			if(WaitOneFrame == true)
			{
				WaitOneFrame = false;
			}
			else
			{
				if(LEVELOOOOOOOVER == true)
				{
					DogfightCalculations.UsedPositions = null;

				}
				else
				{
					GUI.skin = newSkin;
			
					// The prompt fades in once PleaseClickTiemr reaches zero; before that, GUI
					// alpha is forced to 0.
					if(PleaseClickTiemr <= 0)
					{
						
						FadeEffect += Time.deltaTime * 2;
						
						float _tempA = FadeEffect;
						Color _col = GUI.color;
						_col.a = _tempA;
						GUI.color = _col;
						
						// The label spans the full screen width in a band from 85% to 95% of
						// screen height.
						GUI.Label(new Rect(Screen.width * 0,Screen.height * 0.85f,Screen.width * 1,Screen.height * 0.1f),Translator.GetText("#ContinueClick"));
						
					}
					else
					{
						int _tempA = 0;
						Color _col = GUI.color;
						_col.a = _tempA;
						GUI.color = _col;
						
					}
					// Alpha goes back to 0 after the label, so any later GUI drawing in this call
					// is invisible.
					GUI.color = new Color(1,1,1,0);
					
					
					// The intro, leave-area and jam states all return to play on a click; the
					// intro also stops the voice-over.
					if(OutputState == OutputStates.GameIntro)
					{
						if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
						{
							OutputState = OutputStates.GamePlaying;
							if(voiceOver != null)
								voiceOver.StopSounds();
						}
					}
					if(OutputState == OutputStates.AboutToTurn)
					{
						if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
						{
							OutputState = OutputStates.GamePlaying;
						}
					}
					if(OutputState == OutputStates.GunJammed)
					{
						if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
						{
							OutputState = OutputStates.GamePlaying;
						}
					}
					// Ending states load the next scene (the newspaper for the last mission,
					// otherwise the mobile flight log or EndLvlScene), then set LEVELOOOOOOOVER so
					// later calls read no input.
					if (OutputState == OutputStates.Victory)
		            {
						if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
						{
							if (GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
                            {
                                NewsPaperScript.LastMission = true;
                                NewsPaperScript.NewsPaperState = NewsPState.LastMishorrible;
                                Application.LoadLevel("Newspaper");
                            }
                            else
                            {
                                if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                                {
                                    MobileMenuManager.loadMenu = "Flight Log";
                                    Application.LoadLevel("Mobile Menu");
                                }
                                else
                                    Application.LoadLevel("EndLvlScene");
                            }
							
			                
							LEVELOOOOOOOVER = true;
							
						}
		            }
					if(OutputState == OutputStates.Failure)
					{
						if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
						{
							if (GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
                            {
                                NewsPaperScript.LastMission = true;
                                NewsPaperScript.NewsPaperState = NewsPState.LastMishorrible;
                                Application.LoadLevel("Newspaper");
                            }
                            else
                            {
                                if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                                {
                                    MobileMenuManager.loadMenu = "Flight Log";
                                    Application.LoadLevel("Mobile Menu");
                                }
                                else
                                    Application.LoadLevel("EndLvlScene");
                            }
							
							LEVELOOOOOOOVER = true;
						}
					}
					if (OutputState == OutputStates.Ditch)
                    {
                        if (Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
                        {
                            if (GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
                            {
                                NewsPaperScript.LastMission = true;
                                NewsPaperScript.NewsPaperState = NewsPState.LastMishorrible;
                                Application.LoadLevel("Newspaper");
                            }
                            else
                            {
                                if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                                {
                                    MobileMenuManager.loadMenu = "Flight Log";
                                    Application.LoadLevel("Mobile Menu");
                                }
                                else
                                    Application.LoadLevel("EndLvlScene");
                            }
							
							LEVELOOOOOOOVER = true;
						}
                    }
                    if (OutputState == OutputStates.ShotDown)
                    {
                        if (Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
                        {
							// The achievement is unlocked only when an AchievementManager exists
							// in the scene.
							AchievementManager _achievEvent = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
							if(_achievEvent != null)
								_achievEvent.UnlockAchivement("LAND_DAMAGED");
							
                            if (GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
                            {
                                NewsPaperScript.LastMission = true;
                                NewsPaperScript.NewsPaperState = NewsPState.LastMishorrible;
                                Application.LoadLevel("Newspaper");
                            }
                            else
                            {
                                if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                                {
                                    MobileMenuManager.loadMenu = "Flight Log";
                                    Application.LoadLevel("Mobile Menu");
                                }
                                else
                                    Application.LoadLevel("EndLvlScene");
                            }
                            LEVELOOOOOOOVER = true;
                        }
						
                    }
                    if (OutputState == OutputStates.Dead)
                    {
                        if (Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
                        {
                            // Outside the last mission this defers to PlayerDiedCut, which loads a
                            // scene only once its delay has passed.
                            if (GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
                            {
                                NewsPaperScript.LastMission = true;
                                NewsPaperScript.NewsPaperState = NewsPState.LastMishorrible;
                                Application.LoadLevel("Newspaper");
                            }
                            else
                                PlayerDiedCut();

                            LEVELOOOOOOOVER = true;
                        }
						
                    }
					
					if(OutputState == OutputStates.TutorialVictory)
					{
						if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
						{
                            // On mobile the tutorial count is incremented and saved before moving
                            // on to the next tutorial scene.
                            if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                            {
                                SaveLoadData.currentSaveData.TutorialsComplete += 1;
                                ZenraviaScenes.TutorialEngaged = true;
                                SaveLoadData.SaveCurrentData();
                                LoadingScript.LoadLevel("StrafeTest");
                            }
                            else
                                LoadingScript.LoadLevel("ZenraviaScenes");

                            LEVELOOOOOOOVER = true;
						}
					}
					if(OutputState == OutputStates.TutorialLoss)
					{
						if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
						{
                            if (GlobalVars.BuildDevice() == buildDevices.Mobile)
                            {
                                MobileMenuManager.loadMenu = "Zenravia Page";
                                Application.LoadLevel("Mobile Menu");
                            }
                            else
							    LoadingScript.LoadLevel("ZenraviaScenes");

                            LEVELOOOOOOOVER = true;
						}
					}
					
	                if (OutputState == OutputStates.BaetGane)
	                {
	                    if (Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == true || BindingTest.ButtonDownGet(InputRequest.SHOOT) == true)
	                    {
	                        NewsPaperScript.LastMission = true;
	                        NewsPaperScript.NewsPaperState = NewsPState.LastMishorrible;
	                        Application.LoadLevel("Newspaper");
	                        LEVELOOOOOOOVER = true;
	                    }
	                }
				}
			}
		}
	}

    /// <summary>
    /// Returns the cached ally list (objects tagged Player) or enemy list (tagged Enemy), building
    /// it from the scene on the first call after its flag is cleared. Ally names come from the root
    /// object and enemy names from the tagged object itself. Callers receive the shared static
    /// list, so removals by tidyList show up for every caller.
    /// </summary>
    public static List<CurrentTarget> getTargets(bool allyNotEnemyType)
    {
        if (allyNotEnemyType == true)
        {
            if (haveSetTargetsAlly == true)
                return CurrentTargetsAlly;
            else
            {
                haveSetTargetsAlly = true;
                CurrentTargetsAlly = new List<CurrentTarget>();
                GameObject[] _TargetArray = GameObject.FindGameObjectsWithTag("Player");
                for (int l = 0; l < _TargetArray.Length; l++)
                {
                    CurrentTarget _currentTarg = new CurrentTarget();
                    _currentTarg.targetName = _TargetArray[l].transform.root.transform.name;
                    _currentTarg.locationTransform = _TargetArray[l].transform;
                    _currentTarg.objectScript = _TargetArray[l].GetComponent("DestructableObject") as DestructableObject;
					// The player's own plane keeps its entry but with no script; the Victory ally
					// count depends on this.
					if(_currentTarg.targetName == "PlayerPlane")
                        _currentTarg.objectScript = null;
                    CurrentTargetsAlly.Add(_currentTarg);

                }
                return CurrentTargetsAlly;
            }
        }
        else
        {
            if (haveSetTargetsEnemy == true)
                return CurrentTargetsEnemy;
            else
            {
                haveSetTargetsEnemy = true;

                CurrentTargetsEnemy = new List<CurrentTarget>();
                GameObject[] _TargetArray = GameObject.FindGameObjectsWithTag("Enemy");

                for (int l = 0; l < _TargetArray.Length;l++)
                {
                    CurrentTarget _currentTarg = new CurrentTarget();
                    _currentTarg.targetName = _TargetArray[l].name;
                    _currentTarg.locationTransform = _TargetArray[l].transform;
                    _currentTarg.objectScript = _TargetArray[l].GetComponent("DestructableObject") as DestructableObject;
                    CurrentTargetsEnemy.Add(_currentTarg);

                }

                return CurrentTargetsEnemy;
            }
        }
    }

    /// <summary>
    /// Removes only the first entry whose transform is null or destroyed from each list, then
    /// stops; with three destroyed enemies, the enemy cache shrinks by one per Update over three
    /// frames.
    /// </summary>
    public static void tidyList()
    {
        for(int i = 0; i <CurrentTargetsAlly.Count; i++)
        {
            if(CurrentTargetsAlly[i].locationTransform == null)
            {
                CurrentTargetsAlly.RemoveAt(i);
                break;
            }
        }
        for (int i = 0; i < CurrentTargetsEnemy.Count; i++)
        {
            if (CurrentTargetsEnemy[i].locationTransform == null)
            {
                CurrentTargetsEnemy.RemoveAt(i);
                break;
            }
        }
    }

    public virtual void Main()
    {
        // Fills AllyPlaneTypes with a new array of ten null entries.
        AllyPlaneTypes = new string[10];
    }
}
