using UnityEngine;
///<summary>
///Bombing Attack Plane Mover
///This script controls the movment of the replane objects within 
///the bombing scene only.
///</summary>
[System.Serializable]
public class BombingAttackPlaneMover : BaseEnemy
{
	///<summary>
	///Drift Direction
	///This enum is used to set the drift direction of the plane 
	///when you fly over them.
	///None:  No drifting will occur.
	///Right:  The plane will drift to the right
	///Left:  The plane will drift to the left
	///</summary>
	public enum DriftDirection{
		NONE,
		RIGHT,
		LEFT
	}
	
	///<summary>
	///Speed is set per aiplane to determin the forward
	///movment speed of a air plane.
	///</summary>
	public float speed = 1f;
	
	///<summary>
	///Drift Speed 
	///Drift speed is used to determin the speed of the plane 
	///when moving to the left or right.
	///</summary>
	public float driftSpeed = 1f;
	
	///<summary>
	///Dead Fall Speed
	///The speed of which the plane will fall at when it is dead.
	///</summary>
	public float deadFallSpeed = 1f;
	
	///<summary>
	///Fall Rotation Speed
	///The speed of whcich the plane will rotate into an dive 
	///while dead.
	///</summary>
	public float fallRotationSpeed = 1f;
	///<summary>
	///Rotation Root
	///The objects root, with this transform set the script will
	///move forward, left and right. Set the base location of the plane.
	///</summary>
	public Transform rotationRoot;
	
	///<summary>
	///Death Prefabs
	///A list of prefab objects to be used when the plan is dead.
	///These can be any type of Prefab, Effects, Fx, Sounds, etc...
	///</summary>
	public GameObject[] deathPrefabs = new GameObject[0];

	///<summary>
	///Death Particle Names
	///Array of strings to name all the particles you wish to have placed when it dies.
	///</summary>
	public string[] deathParticleNames = new string[2]{"Truck Fire", "Truck Exploasion"};
	///<summary>
	///Death Attachment Point
	///The point to attache any prefab objects to when instantiating 
	///them from the script to inherit any changles within the planes transform.
	///</summary>
	public Transform deathAttachmentPoint;
	/// <summary>
	/// Stays NONE unless SetUpPlane is called, so a plane placed by hand flies straight.
	/// </summary>
	private DriftDirection driftMovement = DriftDirection.NONE;
	private GameManager gameManager;

	///<summary>
	///Is Dead
	///Boolien value to dertermin if the plane is dead.
	///</summary>
	public bool dead;
	///<summary>
	///Can Shoot
	///This boolien is used to dertermin if the plane is to be able to shoot
	///objects within the bombing script, this is used to stop the plane
	///from being able to fire following on from shooting othe planes.
	///</summary>
	public bool canShoot;
	
	private bool deathPlayed;
	
	//SoundVaribles
	///<summary>
	///Engin Sound Sound
	///Engin Sound
	///Array of strings of library references to use for the 
	///engin sound and play through the default sound 
	///prefab object for looped audio.
	///</summary>
	public string[] engineSoundSound = new string[0];
	///<summary>
	///Current Sound Pitch
	///The current sound pitch which the prefab should set itself to
	///on start.
	///</summary>
	public float currentSoundPitch = 1;
	///<summary>
	///Current Sound Volume
	///The current sound volume which the prefab should set itself to
	///on start.
	///</summary>
	public float currentSoundVolume = 1;
	///<summary>
	///Current Sound Range
	///The current sound range which the prefab should set itself to
	///on start.
	///</summary>
	public float currentSoundRange = 60;
	private LoopThroughArray currentSound;
	
	//<summary>
	///Start
	///Used to call for the eiplane to start playing its 
	///Engin audio PLayback.
	///</summary>
	public override void Start ()
	{
		base.Start();
		StartEngineAudio();
	}
	
	///<summary>
	///Update
	///Update Method 
	///Used to move the plane forward while checking for the game to be paused or dead
	///as well as possible directinal movment while on the dead stage, 
	///drifting to the left and right.
	///</summary>
	public override void Update ()
	{
		if(CheckPause())
		{
			// Firing is blocked while paused so the gun timer holds too.
			canShoot = false;
			return;
		}
		canShoot = !dead;
		// A dead plane keeps its forward motion and drift, and it also rolls and sinks.
		if(dead){
			if(rotationRoot != null){
				Vector3 rootAngles = rotationRoot.localEulerAngles;
				rootAngles.z += fallRotationSpeed * Time.deltaTime;
				rotationRoot.localEulerAngles = rootAngles;
				Vector3 fallPosition = transform.position;
				fallPosition.y = transform.position.y - (deadFallSpeed * Time.deltaTime);
				transform.position = fallPosition;
			}
		}
		// Forward is in world units along the plane's yaw set in SetUpPlane.
		transform.position += transform.forward * speed * Time.deltaTime;
		Vector3 driftPosition = transform.position;
		switch (driftMovement)
		{
			case DriftDirection.RIGHT:
				driftPosition.x = transform.position.x + (driftSpeed * Time.deltaTime);
				transform.position = driftPosition;
				break;
			case DriftDirection.LEFT:
				driftPosition.x = transform.position.x - (driftSpeed * Time.deltaTime);
				transform.position = driftPosition;
				break;
			default:
				break;
		}
	}
	///<summary>
	///SetUpPlane
	///This method is used to set up the basic variables for the script,
	///no attempt was made to create a proper constructor due to its use within the 
	///soource code.
	///</summary>
	///<param name="angle">This angle is use to set the initial planes rotation.</param>
	///<param name="drift">This varibale is used to determin which drift to use while moving forward.</param>
	public virtual void SetUpPlane(float angle, BombingAttackPlaneMover.DriftDirection drift)
	{
		// Only the yaw is set; any bank stays on rotationRoot.
		this.transform.eulerAngles = new Vector3(0, angle,0);
		driftMovement = drift;
	}
	
	///<summary>
	///CheckPause
	///Used to check for the scene to be paused
	///returns a boolien value
	///</summary>
	private bool CheckPause()
	{
		if(gameManager != null){
			// On the first call the manager is only fetched, so that frame counts as unpaused.
			return gameManager.GetIntroExcludedsPaused();
		}
		else{
			gameManager = GameManager.GetInstance();
			return false;
		}
	}
	
	///<summary>
	///StartEngineAudio
	///Used to start up the engine audio and attach it to
	///the plane.
	///</summary>
	private void StartEngineAudio()
	{
		GameObject soundObject = SFXSpawn.PlaySoundLooped(transform.position, engineSoundSound, currentSoundVolume, currentSoundRange);
		if(soundObject != null){
			currentSound = soundObject.GetComponent<LoopThroughArray>();
			if(currentSound != null){
				currentSound.pitch = currentSoundPitch;
			}
			soundObject.transform.position = this.transform.position;
			// The sound is parented so it follows the plane and is destroyed with it.
			soundObject.transform.parent = this.transform;
		}
	}
	
	public override void  TakeDamage (int damage){
		base.TakeDamage(damage);
		if(health <= 0){
			DeathActions();
		}
	}
	
	public override void DeathActions()
	{
		if(deadActionsDone){
			return;
		}
		base.DeathActions();
		// The deathPlayed flag gives a second guard against the effects and sound running again.
		if(!deathPlayed){
			
			for (int i = 0; i < deathParticleNames.Length; i++) {
				if(deathAttachmentPoint != null){
					// Particles are requested by name, and each name that returns null is skipped.
					GameObject deathPrefab = ParticleManager.RequestPartical(deathParticleNames[i],deathAttachmentPoint.position, deathAttachmentPoint.rotation);
					if(deathPrefab != null)
					{
						deathPrefab.transform.parent = deathAttachmentPoint;
					}
				}
			}
			if(currentSound != null){
				Destroy(currentSound.gameObject);
			}
			dead = true;
			deathPlayed = true;
		}
		// Score is added inside the deadActionsDone guard, so each plane scores once.
		ScoreCalcBombing.BombLanded(BombingEnemyTypes.AIR_ATTACKERS, BombingEnemyName.NA);
	}
}
