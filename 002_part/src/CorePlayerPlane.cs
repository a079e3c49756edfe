/*
 * Flies the player's plane each frame. Input sets target pitch and roll rates, the actual rates
 * ease toward them, and the transform is rotated and moved forward at a speed that eases toward a
 * target taken from the pitch. Engine sounds are crossfaded by how far the plane is tilted. Start
 * places the plane, resets the shared static flight values and derives turn rate, hit points and
 * gun values from the selected character's skill ratings. Update then runs a fixed order: floor
 * check, health-driven dive, input, rotation, speed and movement, then landing or stalling, bounds
 * and edge turnback, and finally the camera. Collisions and flying too low end the run, and the
 * JustKilled flag lets that happen only once.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CorePlayerPlane : MonoBehaviour
{
    // -- SFX
    public bool SuddenDeath;
    public AudioClip EngineeDive;
    public AudioClip EngineFast;
    public AudioClip EngineNormal;
    public AudioClip EngineSlow;
    public MovePilotScript MovingPilot;
    // -- Camera
    public bool DitchOver;
    public float EngineVolume = 0.5f;
    public CameraSituation CameraSituationScript;
    // -- Transforms
    public Transform FollowCam;
    public Transform CamTargetLoc;
    // -- Private
    private bool JustKilled;
    /// <summary>
    /// Start overwrites AudioPlayer01 and AudioPlayer02 with the first two AudioSource components
    /// on this object. AudioPlayer03 comes only from the inspector and carries the splutter and
    /// ditch clips.
    /// </summary>
    public AudioSource AudioPlayer01;
    public AudioSource AudioPlayer02;
    public AudioSource AudioPlayer03;
    // -- Audio
    public AudioClip PlaneEngineLow;
    public float EnginePitch = 1;
    public AudioClip PlaneSplutterLoop;
    public AudioClip PlaneSplutterEnd;
    public AudioClip PlaneDitch;
    /// <summary>
    /// Seconds of ground contact left, counted down in Landing and scaled by GlobalSpeed. When it
    /// reaches zero the mission outcome is reported.
    /// </summary>
    public float LandingTimer = 3; // logic
    public Transform TempGroundLookat;
    public Transform GroundLookatCent;
    public float TempGameSpeed = 1;
    /// <summary>
    /// Copied into Health in Start, then replaced there by the skill-based hit points.
    /// </summary>
    private float StartingHealth = 20;
    /// <summary>
    /// Static, so every script reading it sees this plane's value. When true, Update calls Landing,
    /// the target speed becomes 0, stalling is skipped and collisions no longer kill.
    /// </summary>
    public static bool WeelsOnGround;
    public static bool WealsOnGroundSound;
    public static float Health = 20f;               // Skill Based - Health
    public static float TurnSpeed = 3f;             // Skill Based - Agility

    public int DamageState;
    /// <summary>
    /// Turn input is multiplied by these values, giving full-deflection target rates of 40 degrees
    /// per second in roll (Z) and 24 in pitch (X).
    /// </summary>
    private float LRRottSpeed = 40;
    private float UDRottSpeed = 24;
    /// <summary>
    /// The pressures are target rates set from input. XMovement and ZMovement ease toward them,
    /// while YMovement is a yaw rate derived from the bank angle.
    /// </summary>
    public float ZPressure;
    public float XPressure;
    public float ZMovement;
    public float XMovement;
    public float YMovement;
    /// <summary>
    /// Starting speed, and the stall reference: Update enters StallingMode once an airborne
    /// PlaneSpeed falls to 3 (this value minus 2) or lower.
    /// </summary>
    private float PlaneSpeedBase = 5;
    /// <summary>
    /// Yaw-per-degree-of-bank factor used by RotateBasedonTilt.
    /// </summary>
    public static float DriftRotation = 0.2f; // logic
    public static float ForwardSpeed = 20; // logic
    public static float Acceleration = 10; // logic
    /// <summary>
    /// Static current speed. It is clamped to 0..7 in LerpForwardSpeed and multiplied by LevelSize
    /// when moving.
    /// </summary>
    public static float PlaneSpeed = 10;
    public PlaneDamageScript DamageObject;

    public Transform RainLoc;
    public Transform SnowLoc;

    /// <summary>
    /// Set by SetBounds once the plane is 5000 units from the map centre. While it is true, input
    /// is not read, manual rotation is skipped and TurnBackFromEdge steers the plane.
    /// </summary>
    public bool TurnAwayNow; // logic
    /// <summary>
    /// Makes DogfightController.OutOfMap run once per trip past the edge. TurnBackFromEdge clears
    /// it on return.
    /// </summary>
    public bool HaveTurnedAway; // logic
    /// <summary>
    /// Current strength of the damage dive. It eases toward a health-based target multiplied by
    /// RandomRelief.
    /// </summary>
    public float DownForce; // logic
    /// <summary>
    /// ReliefCD counts down, and at zero RandomRelief is rerolled to 0.5..1.5 and the countdown to
    /// 0.2..1 seconds, so the dive pull jitters.
    /// </summary>
    public float ReliefCD = 0.5f; // logic
    public float RandomRelief; // logic
    private int DamageSituation; // loigc
    public Transform[] DamageObjects;

    /// <summary>
    /// Holds the previous frame's local Euler angles between calls to getRotationDiff. Inside that
    /// call it briefly holds the per-frame change.
    /// </summary>
    public Vector3 previousRotation;
    public SetScalfWindDirection windSet; 
    /// <summary>
    /// True while the plane is above 150 × LevelSize. It forces StallingMode and an extra speed
    /// bleed.
    /// </summary>
    public bool PlayerTooHigh;

    /// <summary>
    /// Smoothed volumes of the three audio sources, kept across frames so that SetAudio fades
    /// instead of jumping.
    /// </summary>
    public float PreviousVolumeLevel1;
    public float PreviousVolumeLevel2;
    public float PreviousVolumeLevel3;

    /// <summary>
    /// Makes the ditch clip play only once.
    /// </summary>
    public bool DownPlayed; // logic - basic

    // Camera Stuff
    public float SpeedCamOffset = 0;
    public float LerpedOffset = 0;

    /// <summary>
    /// The camera target rotation from the previous frame, which the non-PC camera eases toward, so
    /// the camera trails by one frame.
    /// </summary>
    public Quaternion lastRot; // camera
    public DeathFlash RedFlashObj;

    /// <summary>
    /// Ensures CrashingPlane is instantiated at most once, whichever collision handler fires first.
    /// </summary>
    public bool SpawnedCrashingPlane;
    public Transform CrashingPlane;

    // Wing Pivot Stuff
    public FlapStatus TopLeftWing;
    public FlapStatus BottomLeftWing;
    public FlapStatus TopRightWing;
    public FlapStatus BottomRightWing;
    public FlapStatus BackFlaps;

 	public virtual void Start ()
	{
        // -- Setting base varyables
		Component[] PlayerSources = GetComponents (typeof(AudioSource));
		AudioPlayer01 = PlayerSources [0] as AudioSource;
		AudioPlayer02 = PlayerSources [1] as AudioSource;

        // -- PLANE POSITION GENERATION - Non dog fight missions
        if (DogfightController.TutorialMission == false)
        {
            // Outside the tutorial, the position comes from the dogfight calculation and the yaw
            // is a random whole number from -30 to 29, since the integer Random.Range excludes its
            // maximum.
            transform.position = DogfightCalculations.CalcDogfightLocation(true, 0, true);
            int RandomRot = UnityEngine.Random.Range(-30, 30);
            Vector3 temprot = transform.eulerAngles;
            temprot.y = RandomRot;
            transform.eulerAngles = temprot;
        }
        else
        {
            // Tutorial placement scales with LevelSize. For example, a LevelSize of 2 puts the
            // plane at y 80, facing the point (100, 80, 0).
            float TempHeight = 40 * DogfightController.LevelSize;
            Vector3 TempPos = transform.position;
            TempPos.y = TempHeight;
            transform.position = TempPos;
            transform.LookAt(new Vector3(50 * DogfightController.LevelSize, 40 * DogfightController.LevelSize, 0));
        }

		// Statics keep their values across scene loads, so they are reset here before a new
		// flight.
		PlaneSpeed = PlaneSpeedBase;
		WeelsOnGround = false;
		WealsOnGroundSound = false;
        Health = StartingHealth;
        // -- Performence rating getting
        float StartTurnSpeed = 3, EndTurnSpeed = 13;            // Character recrod pointer movements
        int StartHitPoints = 5, EndHitPoints = 20;
        float StartWeaponCooldown = 6, EndWeaponCooldown = 16;
        // These ranges run downward, so a higher rating lowers them. For example, an inaccuracy
        // rating of 5 gives 0.05 + 0.5 × (0.01 − 0.05) = 0.03.
        float StartMaxJamTime = 12, EndMaxJamTime = 2;
        float StartingInnacuracy = 0.05f, EndingInnacuracy = 0.01f;
        // -- Setting player performence based on char record
        TurnSpeed = Mathf.Lerp(StartTurnSpeed, EndTurnSpeed, CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 0) * 0.1f);
        // One hit-point lerp feeds both damage object fields and Health, so all three start equal.
        DamageObject.FakeMaxHealth = Mathf.Lerp(StartHitPoints, EndHitPoints, CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 1) * 0.1f);
        DamageObject.TempHealthTest = Mathf.Lerp(StartHitPoints, EndHitPoints, CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 1) * 0.1f);
        Health = Mathf.Lerp(StartHitPoints, EndHitPoints, CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 1) * 0.1f);
        Guns.MaxJamTimer = Mathf.Lerp(StartWeaponCooldown, EndWeaponCooldown, CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 2) * 0.1f);
        Guns.MaxJamTime = Mathf.Lerp(StartMaxJamTime, EndMaxJamTime, CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 2) * 0.1f);
        Guns.Accuracy = Mathf.Lerp(StartingInnacuracy, EndingInnacuracy, CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 3) * 0.1f);
	}

    public virtual void FixedUpdate()
    {
    }

	/// <summary>
	/// The order of calls matters. Input feeds the rotation rates, rotation feeds the pitch-based
	/// speed target, speed feeds the movement and the stall test, and the camera runs after the
	/// plane has moved.
	/// </summary>
	public virtual void Update ()
	{

		if(SuddenDeath == true)
		{
			Health = 0;
		}
        // Runs first, so the altitude floor and any ground kill are applied before this frame's
        // movement.
        TooLowCheck();
        // Keeps the rain emitter 7 units ahead of the nose and aligned with the plane.
        RainLoc.position = transform.position + transform.forward * 7;
        RainLoc.rotation = transform.rotation;
        // Pushes the current Health into the damage object every frame, after any SuddenDeath
        // override.
        DamageObject.TempHealthTest = Health;
        VelocityDrop();
        // While turning back from the edge the pressures keep their last values.
        // RotateBasedOnForce ignores them in that state anyway.
        if(TurnAwayNow == false)
        GetButton ();
        HealthScan();
        LerpRotationForce();
		RotateBasedOnForce();
		LerpForwardSpeed ();
		MoveBasedOnSpeed();
		if(WeelsOnGround == true)
		Landing();
		// && binds tighter than ||, so stalling happens when the plane is slow and airborne, or
		// whenever it is too high. For example, a speed of 2.9 in the air stalls.
		if(PlaneSpeed <= PlaneSpeedBase - 2  && WeelsOnGround == false || PlayerTooHigh == true)                        
		StallingMode();
        DamageUpdate();
        SetBounds ();
        if(TurnAwayNow == true){
        	TurnBackFromEdge();
        }
        FollowCamScript ();
        // A grounded plane is held at a minimum height of 3.311253.
        if (transform.position.y < 3.311253f && WeelsOnGround == true)
        {
        	float TempYPos = 3.311253f;
        	Vector3 CORRECTEDYPOS = transform.position;
	        CORRECTEDYPOS.y = TempYPos;
	        transform.position = CORRECTEDYPOS;   
        }
        // Runs last, so the rotation change it reports covers the whole frame.
        getRotationDiff();
	}

	public virtual void TurnBackFromEdge()
	{
        
		if(HaveTurnedAway == false)
		{
			HaveTurnedAway = true;
			DogfightController.OutOfMap();
		}
		// The turn target faces a point 1000 units above the map centre, which brings the plane
		// back inward.
		Quaternion NewRot = Quaternion.LookRotation(new Vector3(0, 1000 , 0) - transform.position);

		float OneTurnCounterClock;
		float OneTurnClockClock;
		bool EnableTurn = false;
		bool EnableBTurn = false;

		// Both yaw differences are wrapped into 0..360. For example, with a target yaw of 10 and a
		// current yaw of 350: counter = 10 − 350 + 360 = 20 with EnableTurn true, and clock = 340.
		if((NewRot.eulerAngles.y - transform.eulerAngles.y) < 0){
			OneTurnCounterClock = (NewRot.eulerAngles.y - transform.eulerAngles.y) + 360;
			EnableTurn = true;
		}
		else{
			OneTurnCounterClock = (NewRot.eulerAngles.y - transform.eulerAngles.y);
		EnableTurn = false;
		}

		if((transform.eulerAngles.y - NewRot.eulerAngles.y) < 0){
			OneTurnClockClock = (transform.eulerAngles.y - NewRot.eulerAngles.y) + 360;
			EnableBTurn = true;
		}
		else{
			OneTurnClockClock = (transform.eulerAngles.y - NewRot.eulerAngles.y);
		EnableBTurn = false;
		}

    	
    	// The shorter direction is chosen, and the target gets a bank of 320 (−40) or 40 degrees
    	// depending on whether that difference wrapped. In the example above the plane banks to
    	// 320.
    	if(OneTurnCounterClock < OneTurnClockClock){
    	if(EnableTurn == true)
    	NewRot = Quaternion.Euler(new Vector3(0,NewRot.eulerAngles.y,320));
    	else
    	NewRot = Quaternion.Euler(new Vector3(0,NewRot.eulerAngles.y,40));
    	}
    	else{
    	if(EnableBTurn == true)
    	NewRot = Quaternion.Euler(new Vector3(0,NewRot.eulerAngles.y,320));
    	else
    	NewRot = Quaternion.Euler(new Vector3(0,NewRot.eulerAngles.y,40));
    	}


    	// Within 20 degrees of the heading the bank is dropped, so the plane rolls level as it
    	// lines up.
    	if(Mathf.Min(OneTurnClockClock, OneTurnCounterClock) < 20){
    	NewRot = Quaternion.Euler(new Vector3(0,NewRot.eulerAngles.y,0));
    }

        // Eases a fraction of 0.5 × deltaTime × GlobalSpeed of the remaining angle each frame, so
        // the turn slows as it closes.
        transform.rotation = Quaternion.Slerp(transform.rotation, NewRot, Time.deltaTime * 0.5f * DogfightController.GlobalSpeed);
        float DistanceApart =  Quaternion.Angle(NewRot, transform.rotation);
        // The plane is released only when within 30 degrees of the target and back inside 4900
        // units. The 100-unit gap below the 5000 trigger stops it retriggering at once.
        if(DistanceApart <= 30)
		if((Vector2.Distance(new Vector2(0,0), new Vector2(transform.position.x, transform.position.z))) <= 4900)
		{
			TurnAwayNow = false;
			HaveTurnedAway = false;
		}
	}
	public virtual void SetBounds()
	{
        // The horizontal limit ignores LevelSize, while the height limit below scales with it.
        // This line only sets the flag; TurnBackFromEdge clears it.
        if (Vector2.Distance(new Vector2(0, 0), new Vector2(transform.position.x, transform.position.z)) >= 5000)
            TurnAwayNow = true;
		if(transform.position.y > 150 * DogfightController.LevelSize) // Set player high - 150 with scale
		PlayerTooHigh = true;
		else
		PlayerTooHigh = false;
	}
	public virtual void HealthScan()
	{
		// The countdown runs every frame, even at full health.
		ReliefCD -= Time.deltaTime; // This is for damage - basically emulates aircraft damage in rocky manner
		if(ReliefCD <= 0)
		{
			RandomRelief = UnityEngine.Random.Range(0.5f, 1.5f);
			ReliefCD = UnityEngine.Random.Range(0.2f, 1);
		}

        float TargetDownForce = 0;
        // -- Setting the ground lookat vector
        Vector3 LookatPos = GroundLookatCent.position;
        LookatPos.x = transform.position.x;
        GroundLookatCent.position = LookatPos;
        LookatPos = GroundLookatCent.position;
        LookatPos.z = transform.position.z;
        GroundLookatCent.position = LookatPos;
        Vector3 LookatRot = GroundLookatCent.eulerAngles;
        LookatRot.y = transform.eulerAngles.y;
        GroundLookatCent.eulerAngles = LookatRot;
        LookatRot = GroundLookatCent.eulerAngles;
        LookatRot.z = transform.eulerAngles.z;
        GroundLookatCent.eulerAngles = LookatRot;
        LookatRot = GroundLookatCent.eulerAngles;
        LookatRot.x = 0;
        GroundLookatCent.eulerAngles = LookatRot;

        // Later tests override earlier ones, so the lowest band wins. Health 1.5 gives 0.1, 0.5
        // gives 0.25, and 0 or less gives 0.5.
        if (Health <= 3)
        {
        	if (Health <= 3)
        		TargetDownForce = 0.05f;
        	if (Health <= 2)
            	TargetDownForce = 0.1f;
            if (Health <= 1)
                TargetDownForce = 0.25f;
            if (Health <= 0)
                TargetDownForce = 0.5f;
            //------
            DownForce += ((TargetDownForce * RandomRelief) - DownForce) * (Time.deltaTime * TempGameSpeed * 1 * DogfightController.GlobalSpeed);
            // Skipped while turning back, so the dive does not fight the edge steering.
            if (TurnAwayNow != true){
            // Turns toward straight down at the rate deltaTime × DownForce, so lower health pulls
            // the nose down harder.
            Quaternion NewRot = Quaternion.LookRotation(new Vector3(transform.position.x,transform.position.y - 1000,transform.position.z)-transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, NewRot, Time.deltaTime * DownForce * DogfightController.GlobalSpeed);
            }

        }
    }

	public virtual void DamageUpdate()
	{
    }

	/// <summary>
	/// Up is checked before down and left before right, so when both of a pair are held the first
	/// one wins.
	/// </summary>
	public virtual void GetButton()
	{
		if(BindingTest.GetInput(InputRequest.UP) > 0)
        XPressure = BindingTest.GetInput(InputRequest.UP) * UDRottSpeed;
        else if(BindingTest.GetInput(InputRequest.DOWN) > 0)
        XPressure = -BindingTest.GetInput(InputRequest.DOWN) * UDRottSpeed;
        else
        XPressure = 0;
        if(BindingTest.GetInput(InputRequest.LEFT) > 0)
        ZPressure = BindingTest.GetInput(InputRequest.LEFT) * LRRottSpeed;
        else if(BindingTest.GetInput(InputRequest.RIGHT) > 0)
        ZPressure = -BindingTest.GetInput(InputRequest.RIGHT) * LRRottSpeed;
        else
        ZPressure = 0;


        // Positive XPressure maps to the "Down" pivot states, matching the fact that a positive x
        // rotation in Unity lowers the nose. Each of the nine sign combinations selects one state
        // string.
        if(XPressure > 0){
        	if(ZPressure > 0)
	        SetPlanePivots ("DownLeft"); 
	        else if(ZPressure < 0)
	        SetPlanePivots ("DownRight"); 
	        else
	        SetPlanePivots ("DownCent"); 
        }           
        else if(XPressure < 0){
        	if(ZPressure > 0)
	        SetPlanePivots ("UpLeft"); 
	        else if(ZPressure < 0)
	        SetPlanePivots ("UpRight"); 
	        else
	        SetPlanePivots ("UpCent"); 
        }else{
        	if(ZPressure > 0)
	        SetPlanePivots ("CentLeft"); 
	        else if(ZPressure < 0)
	        SetPlanePivots ("CentRight"); 
	        else
	        SetPlanePivots ("CentCent"); 
        }
	}

	/// <summary>
	/// Closes the gap by deltaTime × TempGameSpeed × TurnSpeed × GlobalSpeed each frame. For
	/// example, with TurnSpeed 3 and a deltaTime of 0.02, 6% of the gap closes per frame: from 0
	/// toward 40, the first step is 2.4.
	/// </summary>
	public virtual void LerpRotationForce()
	{
		ZMovement += (ZPressure - ZMovement) * (Time.deltaTime *   TempGameSpeed * TurnSpeed * DogfightController.GlobalSpeed);
		XMovement += (XPressure - XMovement) * (Time.deltaTime *   TempGameSpeed * TurnSpeed * DogfightController.GlobalSpeed);
		// Yaw grows with how far the wings are from level, measured from 0 or 180, peaks at 90
		// degrees of bank, and takes its sign from the bank direction. For example, z = 30 gives
		// −4.5 and z = 330 gives +4.5.
		float DriftTurn = 0.15f;
		if(transform.eulerAngles.z > 180){
			if(transform.eulerAngles.z > 270)
			YMovement = (90 - (transform.eulerAngles.z - 270)) * DriftTurn;
			else
	        YMovement = (transform.eulerAngles.z - 180) * DriftTurn;
		}
		else{
			if(transform.eulerAngles.z > 90)
			YMovement = (transform.eulerAngles.z - 180) * DriftTurn;
			else
	        YMovement = (transform.eulerAngles.z) * -DriftTurn;
		} 
	}

	public virtual void getRotationDiff()
	{
        // The per-frame change in local angles is sent to the wind setter as (−yaw change, −pitch
        // change). Then the current angles are stored for the next frame.
        previousRotation = new Vector3(transform.localEulerAngles.x - previousRotation.x, transform.localEulerAngles.y - previousRotation.y, transform.localEulerAngles.z - previousRotation.z);
        if(windSet != null)
        windSet.windDirection = new Vector2(-previousRotation.y, -previousRotation.x);
        previousRotation = transform.localEulerAngles;
	}

	public virtual void RotateBasedOnForce()
	{
        if(TurnAwayNow == false){
		// Rotates in local space by the eased rates × deltaTime × GlobalSpeed, so a GlobalSpeed of
		// 0 freezes the rotation.
		transform.Rotate (Time.deltaTime * XMovement * DogfightController.GlobalSpeed, Time.deltaTime * YMovement * DogfightController.GlobalSpeed, Time.deltaTime * ZMovement * DogfightController.GlobalSpeed);
		// The pilot's sway is clamped to ±40 before scaling, so it stays within ±8 on pitch and ±4
		// on roll.
		MovingPilot.MoveForces = new Vector2(Mathf.Clamp(XMovement, -40, 40) * 0.2f, Mathf.Clamp(ZMovement, -40, 40) * 0.1f);
	}
	}

	public virtual void RotateBasedonTilt()
	{
		// Adds a world-space yaw that follows the bank. For example, with z = 30 and a
		// DriftRotation of 0.2 the plane yaws −6 degrees per second.
		if(transform.eulerAngles.z < 180){
			if(transform.eulerAngles.z < 90)
			transform.Rotate(0, Time.deltaTime * -DriftRotation * (transform.eulerAngles.z) * DogfightController.GlobalSpeed, 0, Space.World);
			else
			transform.Rotate(0, Time.deltaTime * -DriftRotation * (90 - (transform.eulerAngles.z - 90)) * DogfightController.GlobalSpeed, 0, Space.World);
		}
		else{
			if(transform.eulerAngles.z < 270)
			transform.Rotate(0, Time.deltaTime * -DriftRotation * (transform.eulerAngles.z - -360) * DogfightController.GlobalSpeed, 0, Space.World);
			else
			transform.Rotate(0, Time.deltaTime * -DriftRotation * (90 - ((transform.eulerAngles.z - -360) - 9)) * DogfightController.GlobalSpeed, 0, Space.World);
		} 
	}

	public virtual void LerpForwardSpeed()
	{
		float TargetSpeed = 0;
		if(WeelsOnGround == false){
			// Unity reports pitch as 0..90 when the nose is down and 270..360 when it is up. A
			// dive raises the target, so 45 degrees down gives 5 + 0.5 × 2 = 6.
			if(transform.eulerAngles.x <= 90){
				TargetSpeed = 5 + (transform.eulerAngles.x / 90) * 2;
			}
			else{
				// A steep climb (more than 40 degrees nose up) targets 0 at vertical, rising to 1
				// at 320, and gets an extra 0.5-rate ease on top of the usual one.
				if(transform.eulerAngles.x <= 320){
				TargetSpeed = 0 + ((transform.eulerAngles.x - 270) / 50) * 1;
				PlaneSpeed += (TargetSpeed - PlaneSpeed) * ((Time.deltaTime * 0.5f)) * DogfightController.GlobalSpeed;
				}
				else{
					// A shallow climb targets 3 + (x − 270) / 90 × 2, from about 4.11 at 320 up to
					// 5 when level.
					TargetSpeed = 3 + ((transform.eulerAngles.x - 270) / 90) * 2;
				}
			}
		PlaneSpeed += (TargetSpeed - PlaneSpeed) * ((Time.deltaTime * 0.2f)) * DogfightController.GlobalSpeed;
		}
		else{
			// On the ground the speed decays toward 0 at the rate 0.5 × deltaTime.
			TargetSpeed = 0;
			PlaneSpeed += (TargetSpeed - PlaneSpeed) * ((Time.deltaTime * 0.5f)) * DogfightController.GlobalSpeed;
		}
		if(PlayerTooHigh == true){
			TargetSpeed = 0;
			// Above the ceiling the speed bleeds toward 0 faster with height. For example, 50
			// units over the limit gives a rate of 0.5 × deltaTime.
			PlaneSpeed += (TargetSpeed - PlaneSpeed) * (
			(Time.deltaTime *   (0.01f * (transform.position.y - 150 * DogfightController.LevelSize)))) * DogfightController.GlobalSpeed;
		}
	
		
		// SetAudio runs after the clamp, so it sees this frame's final speed.
		PlaneSpeed = Mathf.Clamp(PlaneSpeed, 0, 7);
		SetAudio();
	}
	public virtual void SetAudio()
	{
		float FastNormal = 0, NormalSlow = 0, CutEngines = 0;
		float TiltYaw = 0;//174,0
		float TiltPitch = 0;//270,90
		if(WeelsOnGround == false){ // Set the engine pitch bar on the ground
			
		// TiltYaw is the bank amount from 0 to 1, peaking at 90 or 270 degrees of roll. TiltPitch
		// runs from −1 (straight up) through 0 (level) to 1 (straight down).
		if(transform.eulerAngles.z > 180){
			if(transform.eulerAngles.z < 270)
			TiltYaw = -1 * (180 - transform.eulerAngles.z) / 90;
			else
			TiltYaw = 1 - (-1 * ((270 - transform.eulerAngles.z) / 90));
			}
			else{
			if(transform.eulerAngles.z < 90)
			TiltYaw = transform.eulerAngles.z / 90;
			else
			TiltYaw = 1 - ((transform.eulerAngles.z - 90) / 90);
			}
			//--
		if(transform.eulerAngles.x <= 90)
		TiltPitch = transform.eulerAngles.x / 90;
		else{
		if(transform.eulerAngles.x >= 270)
		TiltPitch = -1 * (1 - ((transform.eulerAngles.x - 270) / 90));
		else
		TiltPitch = 0;
		}
		// The combined value drives the crossfade. Below 0 blends EngineNormal with EngineSlow,
		// 0..0.7 blends EngineNormal with EngineFast, and 0.7 or more switches source 1 to
		// EngineeDive.
		float CombinedTilt = TiltPitch + TiltYaw * 1;

		//---
		if(CombinedTilt < 0){
		// While climbing, source 1 plays at 1 + tilt and source 2 at −tilt. For example, −0.3
		// gives 0.7 and 0.3.
		FastNormal = 1 - (-1 * (CombinedTilt));
		NormalSlow = -1 * (CombinedTilt);
		// Clips are swapped and restarted only when they differ, so a looping engine sound is not
		// restarted every frame.
		if(AudioPlayer02.clip != EngineSlow){
			AudioPlayer02.clip = EngineSlow;
			AudioPlayer02.Play();
		}
		if(AudioPlayer01.clip != EngineNormal){
			AudioPlayer01.clip = EngineNormal;
			AudioPlayer01.Play();
		}
		}
		else{
		if(CombinedTilt < 0.7f){
		// 1.42 is about 1/0.7, so the blend spans exactly 0..0.7. For example, 0.35 gives source 1
		// about 0.503 and source 2 about 0.497.
		FastNormal = 1 - (CombinedTilt * 1.42f);
		NormalSlow = CombinedTilt * 1.42f;
		if(AudioPlayer02.clip != EngineFast){
			AudioPlayer02.clip = EngineFast;
			AudioPlayer02.Play();
		}
		if(AudioPlayer01.clip != EngineNormal){
			AudioPlayer01.clip = EngineNormal;
			AudioPlayer01.Play();
		}
		}
		else{
		if(TiltPitch > 0.7f){
			// Past 0.7, a steep dive fades the dive clip in on source 1 at (tilt − 0.7) × 3.3, so
			// 0.9 gives 0.66, while source 2 holds full volume on its current clip.
			FastNormal = (CombinedTilt - 0.7f) * 3.3f;
			NormalSlow = 1;
		if(AudioPlayer01.clip != EngineeDive){
			AudioPlayer01.clip = EngineeDive;
			AudioPlayer01.Play();
		}
		}
		else{
		FastNormal = 0;
		NormalSlow = 1;
		if(AudioPlayer01.clip != EngineeDive){
			AudioPlayer01.clip = EngineeDive;
			AudioPlayer01.Play();
		}
		}
		}
		}


		// At a speed of 2 or less both engine targets drop to 0 and the splutter loops on source
		// 3, started only if it is not already playing.
		if(PlaneSpeed <= 2){
		 
		FastNormal = 0;
		NormalSlow = 0;
		CutEngines = 1;
			AudioPlayer03.loop = true;
		if(AudioPlayer03.clip != PlaneSplutterLoop)
		AudioPlayer03.clip = PlaneSplutterLoop;
		if(AudioPlayer03.isPlaying == false)
		AudioPlayer03.Play();
		}
		else{
			// When the speed recovers, the loop is replaced once by the non-looping end clip.
			// Checking the clip makes this swap happen only once.
			if(AudioPlayer03.clip == PlaneSplutterLoop)
			{
				AudioPlayer03.clip = PlaneSplutterEnd;
				AudioPlayer03.Play();
				AudioPlayer03.loop = false;
			}
		}
		
		
		}
		else{
		 FastNormal = 0;
		NormalSlow = 0;

	
		// On the ground, source 3's smoothed level restarts from the settings volume before easing
		// toward CutEngines below.
		PreviousVolumeLevel3 = saveLoadSettings.currentSettingsData.volumeSFX * 1 * (saveLoadSettings.currentSettingsData.volumeMaster * 1);
		AudioPlayer03.volume = PreviousVolumeLevel3 * (saveLoadSettings.currentSettingsData.volumeSFX * 1 * (saveLoadSettings.currentSettingsData.volumeMaster * 1));

		CutEngines = 1;
			// The ditch clip plays once, and only when source 3 is idle.
			if(AudioPlayer03.isPlaying == false && DownPlayed == false){
			AudioPlayer03.loop = false;
			AudioPlayer03.clip = PlaneDitch;
			AudioPlayer03.Play();
			DownPlayed = true;
			}

		}
		//-----
		PreviousVolumeLevel1 = Mathf.Lerp(PreviousVolumeLevel1, FastNormal, Time.deltaTime * 2);
		PreviousVolumeLevel2 = Mathf.Lerp(PreviousVolumeLevel2, NormalSlow, Time.deltaTime * 2);
		PreviousVolumeLevel3 = Mathf.Lerp(PreviousVolumeLevel3, CutEngines, Time.deltaTime * 2);
		AudioPlayer01.volume = PreviousVolumeLevel1 * (saveLoadSettings.currentSettingsData.volumeSFX * 1 * (saveLoadSettings.currentSettingsData.volumeMaster * 1));
		AudioPlayer02.volume = PreviousVolumeLevel2 * (saveLoadSettings.currentSettingsData.volumeSFX * 1 * (saveLoadSettings.currentSettingsData.volumeMaster * 1));
		AudioPlayer03.volume = PreviousVolumeLevel3 * (saveLoadSettings.currentSettingsData.volumeSFX * 1 * (saveLoadSettings.currentSettingsData.volumeMaster * 1));
		//----
		if(DogfightController.GlobalSpeed != 0)
		{
			// A GlobalSpeed of 0 mutes the two engine sources; source 3 is left as it is.
			AudioPlayer01.mute = false;
			AudioPlayer02.mute = false;
		}
		else{
			
			AudioPlayer01.mute = true;
			AudioPlayer02.mute = true;
		}
	}                   
	public virtual void MoveBasedOnSpeed()
	{
        // Distance per second is PlaneSpeed × GlobalSpeed × LevelSize along the local forward
        // axis. For example, 5 × 1 × 2 gives 10 units per second.
        transform.Translate (Vector3.forward * PlaneSpeed * Time.deltaTime * DogfightController.GlobalSpeed * DogfightController.LevelSize); // MOVE PLANE FORWARD
        SpeedCamOffset = Mathf.Clamp(PlaneSpeed - 10, 0, 1) * 0.5f;
	}
	
	public virtual void FollowCamScript()
	{
        Vector3 PlayerCamPos;
        Quaternion NewRot;
        Vector3 MergeXYZ;
        if (GlobalVars.BuildDevice() == buildDevices.PC)
        {
            // On PC the camera eases its rotation toward the target at 6 × deltaTime, and each
            // Euler axis is clamped within ±10 degrees of the plane. The position, the clamped
            // angles and the unclamped rotation are all passed on.
            LerpedOffset = Mathf.Lerp(LerpedOffset, SpeedCamOffset, Time.deltaTime * 2);

            PlayerCamPos = CamTargetLoc.position - transform.forward * LerpedOffset;
            NewRot = Quaternion.Lerp(FollowCam.rotation, CamTargetLoc.rotation, 6 * Time.deltaTime);

            MergeXYZ.x = ClampAngle(NewRot.eulerAngles.x, transform.eulerAngles.x - 10, transform.eulerAngles.x + 10);
            MergeXYZ.y = ClampAngle(NewRot.eulerAngles.y, transform.eulerAngles.y - 10, transform.eulerAngles.y + 10);
            MergeXYZ.z = ClampAngle(NewRot.eulerAngles.z, transform.eulerAngles.z - 10, transform.eulerAngles.z + 10);

            CameraSituationScript.SetCamPoss(PlayerCamPos, MergeXYZ, NewRot);
        }
        else
        {
            NewRot = FollowCam.rotation;
            // On other devices the camera eases toward the previous frame's target rotation, then
            // stores the current one. The position snaps straight to the target.
            NewRot = Quaternion.Lerp(FollowCam.rotation, lastRot, 6 * Time.deltaTime);
            lastRot = CamTargetLoc.rotation;
            CameraSituationScript.SetCamPoss(CamTargetLoc.position, NewRot.eulerAngles, NewRot);
        }
	}

	/// <summary>
	/// When the angle lies near 0 (below 90 or above 270), the angle and any bound over 180 are
	/// shifted by −360 so the clamp works across the wrap. For example, with limits −8..12, an
	/// angle of 340 becomes −20, is clamped to −8 and is returned as 352.
	/// </summary>
	public virtual float ClampAngle(float angle, float min, float max)
	{ 
		//---
        //http://wiki.unity3d.com/ Clamp Angle Script
        if (angle < 90 || angle > 270){       // if angle in the critic region...
            if (angle > 180) angle -= 360;  // convert all values to -180..180
            if (max > 180) max -= 360;
            if (min > 180) min -= 360;
        }
        angle = Mathf.Clamp(angle, min, max);
        if (angle < 0) angle += 360;  // if angle negative, convert to 0..360
        return angle;
		
	}

	/// <summary>
	/// Empty here. It is called each Update between the health sync and input, so an override would
	/// run at that point.
	/// </summary>
	public virtual void VelocityDrop()
	{
    }

	public virtual void StallingMode()
	{
        // Quaternion.Slerp clamps its factor to 0..1, so the dive pull acts only below a speed of
        // 2. A speed of 1 gives a rate of 0.75 per second and 0 gives 1.5.
        float DiveForce = 2 - PlaneSpeed;
        if (DogfightController.GlobalSpeed != 0)
        {
            // Realigns GroundLookatCent over the plane with level pitch. The plane then turns
            // toward TempGroundLookat.
            Vector3 LookatPos = GroundLookatCent.position;
            LookatPos.x = transform.position.x;
            GroundLookatCent.position = LookatPos;
            LookatPos = GroundLookatCent.position;
            LookatPos.z = transform.position.z;
            GroundLookatCent.position = LookatPos;
            Vector3 LookatRot = GroundLookatCent.eulerAngles;
            LookatRot.y = transform.eulerAngles.y;
            GroundLookatCent.eulerAngles = LookatRot;
            LookatRot = GroundLookatCent.eulerAngles;
            LookatRot.z = transform.eulerAngles.z;
            GroundLookatCent.eulerAngles = LookatRot;
            LookatRot = GroundLookatCent.eulerAngles;
            LookatRot.x = 0;
            GroundLookatCent.eulerAngles = LookatRot;
            //----------------
            Quaternion NewRot = Quaternion.LookRotation(TempGroundLookat.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, NewRot, Time.deltaTime * (0.75f * (DiveForce * 1)));
        }
	}
	public virtual void Landing()
	{
		float xAngleChange, zAngleChange;
		// Holds a small downward velocity on the rigidbody, keeping the plane pressed to the
		// ground while pitch and roll ease toward 0 at 5 × deltaTime.
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, -0.01f, rigidbody.velocity.z);
		xAngleChange = Mathf.LerpAngle(transform.eulerAngles.x, 0, Time.deltaTime * 5) * DogfightController.GlobalSpeed;
		zAngleChange = Mathf.LerpAngle(transform.eulerAngles.z, 0, Time.deltaTime * 5) * DogfightController.GlobalSpeed;
		transform.eulerAngles = new Vector3(xAngleChange, transform.eulerAngles.y, zAngleChange);
		LandingTimer -= Time.deltaTime * DogfightController.GlobalSpeed;
		if(LandingTimer <= 0){
			// When the timer runs out, health of 3 or less counts as shot down; anything higher
			// counts as a ditched plane.
			if(Health <= 3){
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
			DogfightController.ShotDown();
			}
			else{
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
			DogfightController.DitchedPlane();
		}
		}
	}
	// THIS CODE CONTROLLS PLAYER DEATH
    public virtual void OnCollisionEnter(Collision collision)
    {
        // - Code to avoid scalf code interference
        if (collision.gameObject.tag == "Scalf")
        return;

        //------
        if(WeelsOnGround == false && JustKilled == false) // Must be in the air
        {
            print("HERE-" + collision.gameObject.tag + " - " + collision.gameObject.name);
        // Hitting a plane-tagged object spawns CrashingPlane 200 units ahead once and jams the
        // guns permanently, without calling PlayerKilled. Anything else kills the player directly.
        if(collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "EnemyPlanes" || collision.gameObject.tag == "Player"){ // Must have colded into a plane
            if(SpawnedCrashingPlane == false){
            SpawnedCrashingPlane = true;
            Instantiate(CrashingPlane, transform.position + transform.forward * 200, Quaternion.identity);
            Guns.GunPermaJam = true;
                }
        }else{
			DogfightController.PlayerKilled();      // Game controller kill player
        }
            // These steps run on both paths. The score call receives the number of objects still
            // tagged Enemy.
            RedFlashObj.ObjActive = true;           // Spawn player Red Flash
            JustKilled = true;                      // Block code from looping
            SFXSpawn.PlaySound(new Vector3(0,0,0), new string[] { "Player Aircraft Crash" }, 1, 100); // Spawn aircraft crash sound
            GameObject[] TempEnemies;                                   // To get count of remaining enemies
            TempEnemies = GameObject.FindGameObjectsWithTag("Enemy");   // ^^^
            ScoreCalc.PlayerKilled(TempEnemies.Length); // Add player kills
        }
    }

    public virtual void TooLowCheck()
    {
        // The altitude floor of 5 applies even on the ground. Only an airborne plane is killed by
        // reaching it.
        if(transform.position.y < 5)
        {
            Vector3 CorrectedPos = transform.position;
            CorrectedPos.y = 5;
            transform.position = CorrectedPos;
            if(WeelsOnGround == false && JustKilled == false) // Must be in the air
            {
            RedFlashObj.ObjActive = true;           // Spawn player Red Flash
            JustKilled = true;                      // Block code from looping
            SFXSpawn.PlaySound(new Vector3(0,0,0), new string[] { "Player Aircraft Crash" }, 1, 100); // Spawn aircraft crash sound
            GameObject[] TempEnemies;                                   // To get count of remaining enemies
            TempEnemies = GameObject.FindGameObjectsWithTag("Enemy");   // ^^^
            ScoreCalc.PlayerKilled(TempEnemies.Length); // Add player kills
          	DogfightController.PlayerKilled();      // Game controller kill player
            }
        }
    }

    public virtual void OnCollisionStay(Collision collision)
    {
    	// - Code to avoid scalf code interference
        if (collision.gameObject.tag == "Scalf")
        return;

        //------
        if(WeelsOnGround == false && JustKilled == false) // Must be in the air
        {
        // Repeats the Enter logic with a spawn distance of 50. Once Enter has set JustKilled, this
        // handler does nothing more. The lines after the unbraced else run for both branches.
        if(collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "EnemyPlanes" || collision.gameObject.tag == "Player"){ // Must have colded into a plane
            if(SpawnedCrashingPlane == false){
            SpawnedCrashingPlane = true;
            Instantiate(CrashingPlane, transform.position + transform.forward * 50, Quaternion.identity);
            Guns.GunPermaJam = true;
            }
        }
        else
        DogfightController.PlayerKilled();      // Game controller kill player
            RedFlashObj.ObjActive = true;           // Spawn player Red Flash
            JustKilled = true;                      // Block code from looping
            SFXSpawn.PlaySound(new Vector3(0,0,0), new string[] { "Player Aircraft Crash" }, 1, 100); // Spawn aircraft crash sound
            GameObject[] TempEnemies;                                   // To get count of remaining enemies
            TempEnemies = GameObject.FindGameObjectsWithTag("Enemy");   // ^^^
            ScoreCalc.PlayerKilled(TempEnemies.Length); // Add player kills
        }
    }

    public virtual void SetPlanePivots(string State)
    {
        // Rolling left (positive Z) sets the left wings DOWN and the right wings UPP, and rolling
        // right does the reverse. The back flaps are UPP for "Down" states, DOWN for "Up" states
        // and NONE for "Cent" states. An unknown string leaves every flap unchanged.
        if (State == "DownLeft"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;

            BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
        }
        if (State == "DownRight"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;

             BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
        }
        if (State == "DownCent"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;

             BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
        }
        //----------
        if (State == "UpLeft"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;

            BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
        }
        if (State == "UpRight"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;

            BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
        }
        if (State == "UpCent"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;

            BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
        }//-----
        if (State == "CentLeft"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;

            BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
        }
        if (State == "CentRight"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.UPP;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.DOWN;

            BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
        }
        if (State == "CentCent"){
            TopLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
            BottomLeftWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;

            TopRightWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
            BottomRightWing.NotorUporDown = FlapStatus.WingFlapStatus.NONE;

            BackFlaps.NotorUporDown = FlapStatus.WingFlapStatus.NONE;
        }

    }
}
