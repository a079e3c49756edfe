/*
 * Runs one plane's guns. Each frame Update counts down any jam, hands off to PCGuns on PC builds
 * or to MobileGuns on other builds, then shows or hides every gun flash to match IsShooting. Both
 * paths fire on a timer at any tagged object within 60 times LevelSize and under 20 degrees off
 * the nose: enemy guns look for "Player" tags and ally guns look for "Enemy" tags. PCGuns re-scans
 * tags on every tick, casts a jittered ray, spawns bullet and explosion effects and can jam.
 * MobileGuns caches its targets once and rolls a hit chance instead of casting a ray. Hits go to
 * DestructableObject.GotHit or to the static CorePlayerPlane.Health.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class DogfightStandardGuns : MonoBehaviour
{
	/// <summary>
	/// All flashes turn on and off together, following IsShooting; null entries are skipped.
	/// </summary>
	public Transform[] GunFlashes;
	public bool IsShooting;
	/// <summary>
	/// Hidden in Start, and shown only on non-PC builds while IsShooting is true.
	/// </summary>
	public Transform mobileShooting;
	/// <summary>
	/// False means this gun seeks and damages "Player"-tagged objects; true means it seeks and
	/// damages "Enemy"-tagged objects.
	/// </summary>
	public bool EnemyFalseAllyTrue;
	public AudioSource GunSound;

	/// <summary>
	/// Passed as text to every GotHit call this gun makes.
	/// </summary>
	public int IDStamp = 999;
	
	public PlaneScript planeHelper;
	/// <summary>
	/// Seconds until the next fire tick, so the first tick comes after 0.1 s.
	/// </summary>
	private float GunTimer = 0.1f;

	/// <summary>
	/// Filled once by MobileGuns and pruned as its objects are destroyed; PCGuns uses the Targets
	/// array instead.
	/// </summary>
	public List<Target> targets = new List<Target>();


	public Transform BulletFlac;
	public Transform ExplosionEffect;
	public Transform MobileExplosionEffect;
	public LayerMask myLayerMask;
	
	/// <summary>
	/// Counts PC ticks that found a target, and is reset to 0 on every frame while the gun is
	/// jammed.
	/// </summary>
	public int jammedWarmup = 0;
	
	/// <summary>
	/// Below zero means not jammed. Once set to 2, PC firing stays blocked until it falls below
	/// zero again.
	/// </summary>
	public float gunJamCountDown = -0.1f;
	
	/// <summary>
	/// Makes the first-call target scan in PCGuns or MobileGuns run only once.
	/// </summary>
	public bool settupDone;
	public GameObject[] Targets;


	public virtual void Start()
	{
		if(mobileShooting != null)
			mobileShooting.gameObject.SetActive(false);
	}

	public virtual void Update()
	{	
		bool shootVal = true;

		
		// The countdown uses plain Time.deltaTime, so it keeps running while GlobalSpeed is zero.
		if(gunJamCountDown >= 0)
		{
			gunJamCountDown -= Time.deltaTime;		
			jammedWarmup = 0;
		}
		
		
		if(GlobalVars.BuildDevice() == buildDevices.PC)
			PCGuns();
		else
			MobileGuns();
		
		
		// Runs after the firing step, so the flashes reflect the IsShooting value that step just
		// set.
		for(int i = 0; i < GunFlashes.Length; i++)
		{
			if(GunFlashes[i] != null)
				if(IsShooting == shootVal)
				{
					GunFlashes[i].gameObject.SetActive(true);
					
					if(GlobalVars.BuildDevice() != buildDevices.PC)
					if(mobileShooting != null)
						mobileShooting.gameObject.SetActive(true);
				}
				else
				{
					GunFlashes[i].gameObject.SetActive(false);
					
					if(GlobalVars.BuildDevice() != buildDevices.PC)
					if(mobileShooting != null)
						mobileShooting.gameObject.SetActive(false);
				}
		}
	}

	
	public virtual void PCGuns()
	{	
		bool shootVal = true;
		
		if(!settupDone)
		{
			settupDone = true;
			
			if(EnemyFalseAllyTrue == false)
				Targets = GameObject.FindGameObjectsWithTag("Player");
			else
				Targets = GameObject.FindGameObjectsWithTag("Enemy");
		}
		
		
		if(DogfightController.GlobalSpeed != 0)
		{
			GunTimer -= Time.deltaTime;
			
			if(GunTimer <= 0)
			{
				// Adds up to 0.001 s of random jitter to the 0.1 s fire interval.
				GunTimer = 0.1f + UnityEngine.Random.Range(0f, 0.001f);
	
				IsShooting = false;
				
				// Re-scanning on every tick means destroyed objects drop out and newly tagged ones
				// are picked up.
				if(EnemyFalseAllyTrue == false)
					Targets = GameObject.FindGameObjectsWithTag("Player");
				else
					Targets = GameObject.FindGameObjectsWithTag("Enemy");

			
				bool shootingCheck = false;
				// IsShooting becomes true if any target is inside the cone, but each tick still
				// casts only one ray, straight ahead.
				for(int i = 0; i < Targets.Length; i++)
				{
					{
						// distance check
						float distToTarget = Vector3.Distance(
							Targets[i].transform.position, 
							transform.position);

						// The range grows with level size; with LevelSize 2, for example, targets
						// must be within 120 units.
						if(distToTarget <= 60 * DogfightController.LevelSize)
						{
							// detemine angle, if facing me, start shooting
							float targetFacingAngle = CalculateAngle.CalclulateAngleDeg(
								transform.position,
								transform.position + (transform.forward*10),
								Targets[i].transform.position);

							if(targetFacingAngle < 20)
							{
								IsShooting = true;
								shootingCheck = true;
							}
						}
					}
				}
				
				// warm up the jams
				if(gunJamCountDown < 0)
				{	
					// Trace: the check runs before the increment, so the 32nd targeted tick sees
					// 31 > 30 and sets the jam, and that tick still fires. After that, Update
					// holds warmup at 0 until the countdown drops below zero.
					if(shootingCheck == shootVal)
					{
						if(jammedWarmup > 30)
							gunJamCountDown = 2;
							
						jammedWarmup++;			
						
					}
				}
				else
				{
					// While jammed, no shot is taken and the flashes go off.
					shootingCheck = false;
					IsShooting = false;
				}
				
				
				// the shooting
				if(shootingCheck == shootVal)
				{
	
					float noiseX = 0.05f;
					float noiseY = 0.05f;
					
					// An offset of up to 0.05 against a forward of 1 tilts the ray by at most
					// about 2.9 degrees on each axis.
					float randomOffsetX = UnityEngine.Random.Range(-noiseX, noiseX);
					float randomOffsetY = UnityEngine.Random.Range(-noiseY, noiseY);
	
					// LevelSize scales all three parts equally, so it changes the vector's length
					// but not its direction.
					Vector3 fwd = transform.TransformDirection(
						new Vector3
						(
							randomOffsetX * DogfightController.LevelSize,
							randomOffsetY * DogfightController.LevelSize,
							1 * DogfightController.LevelSize
						)
					);
								
					// yeah flyyyyy
					if(GlobalVars.BuildDevice() == buildDevices.PC)
					{
						// The bullet is only a visual: it copies the plane's rotation, is pushed
						// ahead by one frame of CorePlayerPlane.PlaneSpeed, and gets the same
						// offsets as the ray.
						Transform BulletFlac01 = Instantiate(
							BulletFlac,
							transform.position, 
							Quaternion.identity) as Transform;
							
						BulletFlac01.eulerAngles = transform.eulerAngles;
						BulletFlac01.Translate(Vector3.forward * CorePlayerPlane.PlaneSpeed * Time.deltaTime);
						
						Bullet scriptBull = null;
						scriptBull = BulletFlac01.GetComponent("Bullet") as Bullet;
						
						scriptBull.XOffset = randomOffsetX;
						scriptBull.YOffset = randomOffsetY;
					}
		
					RaycastHit hit = new RaycastHit();
					// The ray reaches up to 1000 units and reports only the first collider it
					// meets.
					if(Physics.Raycast(transform.position, fwd, out hit, 1000))
					{
						Debug.DrawLine(transform.position, hit.point);
						
						
						// Only enemy guns can damage "Player"-tagged objects.
						if(hit.collider.gameObject.tag == "Player")
						if(EnemyFalseAllyTrue == false)
						{
							if(GlobalVars.BuildDevice() == buildDevices.PC)
							{
								// do the premade explosions
				                SFXSpawn.PlaySound(
							    	hit.point,
									new String[]{"#PH"},
									1,
									1000);
											
								Transform ExploTemp = Instantiate(
									ExplosionEffect,
									hit.point, 
									Quaternion.identity) as Transform;		
							}
													
							// destroy buildings and stuff on contact
							if(hit.transform.gameObject.name != "PlayerPlane")
							{
								// The component is looked up on the hit object's root, so a hit on
								// any child collider damages the whole object.
								DestructableObject destoryBuilding = null;
								destoryBuilding = (DestructableObject)
									hit.transform.gameObject.transform.root.gameObject.GetComponent
									(typeof(DestructableObject));
									
								if(destoryBuilding != null)
								{
									// you want it to have a chance to not break it atomatically
									// so you can get missions where you must knock things down with guns
									destoryBuilding.GotHit(
										1, 
										IDStamp.ToString());
								}
							}
							else
							{
								// destroy player if you hit them
								CorePlayerPlane cpp = null;
								cpp = hit.transform.gameObject.GetComponent("CorePlayerPlane") as CorePlayerPlane;
								
								// The damage to the player depends on difficulty (0.5, 1 or 2);
								// any other difficulty value does no damage.
								if(SaveLoadData.currentSaveData.Difficulty == 0)
									CorePlayerPlane.Health -= 0.5f;
								if(SaveLoadData.currentSaveData.Difficulty == 1)
									CorePlayerPlane.Health -= 1;
								if(SaveLoadData.currentSaveData.Difficulty == 2)
									CorePlayerPlane.Health -= 2;
							}
						}
						
						
						
						
						
						// Only ally guns can damage "Enemy"-tagged objects.
						if(hit.collider.gameObject.tag == "Enemy")
						{
							if(EnemyFalseAllyTrue == true)
							{	
								if(GlobalVars.BuildDevice() == buildDevices.PC)
								{
									// do the premade explosions
					                SFXSpawn.PlaySound(
								    	hit.point,
										new String[]{"#PH"},
										1,
										1000);
												
									Transform ExploTemp1 = Instantiate(
										ExplosionEffect,
										hit.point, 
										Quaternion.identity) as Transform;		
								}
								
								// destroy node target on contact
								DestructableObject destroyPlane = null;
								destroyPlane = (DestructableObject)
									hit.transform.gameObject.transform.root.gameObject.GetComponent
									(typeof(DestructableObject));
									
								if(destroyPlane != null)
								{
									// you want it to have a chance to not break it atomatically
									// so you can get missions where you must knock things down with guns
									destroyPlane.GotHit(
										1, 
										IDStamp.ToString());
								}
							}
						}
					}
					
					// play the gun sound each time
					if(GunSound != null)
					{
						// For example, SFX volume 0.8 and master volume 0.5 give 0.8 × 0.5 × 0.6 =
						// 0.24.
						GunSound.volume = saveLoadSettings.currentSettingsData.volumeSFX * 1 *
							(saveLoadSettings.currentSettingsData.volumeMaster * 1) * 0.6f;
					
						// Play restarts the clip on each fire tick.
						if(DogfightController.GlobalSpeed != 0)
							GunSound.Play();
						else
							GunSound.Pause();
					}
						
					// turn off the sound, the guns have died
				}
				else
				{
					// No target was in the cone on this tick, so the sound is cut.
					if(GunSound != null)
						GunSound.Stop();
				}
			}
		}
		
		
		// catch
		
		if(DogfightController.GlobalSpeed == 0)
		{
			// The mute state follows GlobalSpeed on every frame, including frames between fire
			// ticks.
			if(GunSound != null)
				GunSound.mute = true;
		}
		else
		{
			if(GunSound != null)
				GunSound.mute = false;
		}
	
	}
	
	
	public virtual void MobileGuns()
	{
		bool shootVal = true;
		
		if(!settupDone)
		{
			settupDone = true;
			
			// so we don't have to constantly check tags all over the place
			GameObject[] results;
			
			if(EnemyFalseAllyTrue == false)
				results = GameObject.FindGameObjectsWithTag("Player");
			else
				results = GameObject.FindGameObjectsWithTag("Enemy");
			
			
			// The list is built only once, so objects that get the tag later are never added.
			for(int i = 0; i < results.Length; i++)
			{
				Target tempItem = new Target();
				
				tempItem.Location = results[i].transform;
				// This can be null when the root has no DestructableObject; hits are then skipped.
				tempItem.DestScript = (DestructableObject)results[i].transform.root.gameObject.GetComponent(typeof(DestructableObject));
				tempItem.tagItem = results[i].tag;
				tempItem.name = results[i].transform.gameObject.name;
				
				targets.Add(tempItem);
			}
			
			
		}
		
		
		if(DogfightController.GlobalSpeed != 0)
		{
			GunTimer -= Time.deltaTime;
		
		
			if(GunTimer <= 0)
			{
				// Mobile ticks come every 0.2 to 1.2 seconds.
				GunTimer = 0.2f + UnityEngine.Random.Range(0f, 1f);
				
				
				// clean list
				List<int> destroyedTagets = new List<int>();
				// Destroyed objects compare equal to null, so their entries are collected for
				// removal.
				for(int ii = 0; ii < targets.Count; ii++)
				{
					if(targets[ii].Location == null)
						destroyedTagets.Add(ii);
				}
				// Removing from the highest index down keeps the remaining indices valid. For
				// example, with nulls at 1 and 3, entry 3 is removed first and then entry 1.
				destroyedTagets.Reverse();
				for(int i = 0; i < destroyedTagets.Count; i++)
					targets.RemoveAt(destroyedTagets[i]);
						
				
				// in effect only once
				bool shootingCheck = false;
				IsShooting = false;
				Target currentTarget = null;
				
				// The first target in the cone is chosen and the search stops there, so list order
				// decides which target is shot.
				for(int i = 0; i < targets.Count; i++)
				{
						// distance check
						float distToTarget = Vector3.Distance(
							targets[i].Location.position, 
							transform.position);
		
						if(distToTarget <= 60 * DogfightController.LevelSize)
						{
							// detemine angle, if facing me, start shooting
							float targetFacingAngle = CalculateAngle.CalclulateAngleDeg(
								transform.position,
								transform.position + (transform.forward*10),
								targets[i].Location.position);
		
							if(targetFacingAngle < 20)
							{
								shootingCheck = true;
								IsShooting = true;
								currentTarget = targets[i];
								
								// once there is one in range
								// end the loop
								break;
							}
						}
				}
				
				
				
				if(shootingCheck == shootVal)
				{
					// yeah flyyyyy
					float chanceToHit = UnityEngine.Random.Range(0f, 100f);
					
					// Range(0, 100) is at least 90 in about 10% of ticks, so only those ticks do
					// damage.
					if(chanceToHit >= 90)
					{
						if(currentTarget.tagItem == "Player")
						if(EnemyFalseAllyTrue == false)
						{
							// plane shooting each other
							if(currentTarget.name != "PlayerPlane")
							{
								if(currentTarget.DestScript != null)
								{
									// Each mobile hit deals 3 damage, compared with 1 per PC ray
									// hit.
									currentTarget.DestScript.GotHit(3, IDStamp.ToString());
								}
							}
							else
							{
								// On mobile the player always loses 0.5 health per hit, whatever
								// the difficulty.
								CorePlayerPlane.Health -= 0.5f;
							}
						}
						
						
						
						
						if(currentTarget.tagItem == "Enemy")
						if(EnemyFalseAllyTrue == true)
						{
							// they then hit the destroyable and add increment to the counter
							if(currentTarget.DestScript != null)
							{
								currentTarget.DestScript.GotHit(3, IDStamp.ToString());
							}
						}
					}
					
					
					// play the gun sound each time
					if(GunSound != null)
					{
						if(DogfightController.GlobalSpeed == 0)
							GunSound.Pause();
						else
							GunSound.Play();
					}
					
				}
				else
				{
					if(GunSound != null)
						GunSound.Stop();
				}
			}
		}
		
		
		// catch
		
		if(DogfightController.GlobalSpeed == 0)
		{
			if(GunSound != null)
				GunSound.mute = true;
		}
		else
		{
			if(GunSound != null)
				GunSound.mute = false;
		}
		
	}
}
