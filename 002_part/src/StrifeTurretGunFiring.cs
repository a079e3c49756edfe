/*
 * Fires a turret's gun at random intervals. Each frame, if the game is unpaused and the turret is
 * alive, a timer counts up. When it passes the current interval and the turret is inside the
 * camera view, FireShot spawns a bullet, muzzle smoke, a sound, the fire animation and a muzzle
 * flash, then draws a new interval. On bombing missions, the bullet's speed is scaled for easy or
 * hard difficulty. Update destroys the flash after muzzelFlashLength seconds.
 */
using UnityEngine;

[System.Serializable]
public class StrifeTurretGunFiring : MonoBehaviour {
	public BaseEnemy turretManager;
	public Transform gunPoint;
	
	public float minTimeBetweenShots = 5;
	public float maxTimeBetweenShots = 5;
	private float timeBetweenShots = 0;
	/// <summary>
	/// This starts at 5, so with the default 5-second intervals the timer passes on the first frame
	/// and the turret fires as soon as it is on screen.
	/// </summary>
	private float currentTimeBetweenShots = 5;
	
	public Animation fireAnimation;
	
	public float checkInterval = 1;
	
	public GameObject bulletPrefab;
	
	public GameObject muzzelSmokePrefab;
	public Transform muzzelSmokeParent;
	private GameObject muzzelSmokeInstance;
	
	private Camera mainCamera;
	
	public string[] firingSounds = new string[0];
	
	public Transform muzzelAttachPoint;
	public GameObject muzzelAttachPrefab;
	public float muzzelFlashLength = 0.1f;
	private GameObject flash;
	private float currentFlashtime;
	
	private bool bombingLevel = false;
	
	public float easyFlakSpeedMultiplyer = 0.9f;
	public float hardFlakSpeedMultiplyer = 1.2f;
	
	// Use this for initialization
	public virtual void Start () {
		timeBetweenShots = Random.Range(minTimeBetweenShots, maxTimeBetweenShots);
		if(GameManager.GetInstance() != null)
			bombingLevel = GameManager.GetInstance().bombingMission;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(!CheckUpdateValid()) 
			return;
		
		if(flash != null)
		{
			currentFlashtime+= Time.deltaTime;
			// Once the flash is destroyed, its reference compares equal to null in Unity, so this
			// block stops running.
			if(currentFlashtime > muzzelFlashLength)
			{
				GameObject.Destroy(flash);
			}
		}
		currentTimeBetweenShots+= Time.deltaTime;
		if(currentTimeBetweenShots > timeBetweenShots) 
		{
			
			// While the turret is off screen, the timer keeps its value, so the turret fires on
			// the first frame it comes into view.
			if(!CheckIfOnScreen()) 
				return;
			FireShot ();
			currentTimeBetweenShots = 0;
		}
	}
	#region Public Methods
	public virtual void FireShot()
	{
		SetUpAndFireBullet();
		if(fireAnimation != null)
			fireAnimation.Play();
		GameObject sound = SFXSpawn.PlaySound(transform.position, firingSounds, 10, 100) as GameObject;
		if(sound != null)
		{
			sound.transform.position = transform.position;
			// Parenting the sound to the turret makes it move with the turret.
			sound.transform.parent = transform;
		}
		// A new interval is drawn after each shot, so shots are spaced randomly within
		// [minTimeBetweenShots, maxTimeBetweenShots].
		timeBetweenShots = Random.Range(minTimeBetweenShots, maxTimeBetweenShots);
		
		
		if(muzzelAttachPoint != null && muzzelAttachPrefab !=null)
		{
			// Only one flash exists at a time; a shot fired before the previous flash expires
			// replaces it.
			if(flash)
				GameObject.Destroy(flash);
			flash = Instantiate(muzzelAttachPrefab, muzzelAttachPoint.position, muzzelAttachPoint.rotation) as GameObject;
			currentFlashtime = 0;
			if(flash !=null)
				flash.transform.parent = muzzelAttachPoint;
		}
	}
	
	public virtual void SetUpAndFireBullet()
	{
		if(bulletPrefab != null)
		{
			GameObject bullet = Instantiate(bulletPrefab, gunPoint.position, gunPoint.rotation) as GameObject;
			// Difficulty 1 leaves the speed unchanged. Difficulty 0 scales it by
			// easyFlakSpeedMultiplyer and 2 by hardFlakSpeedMultiplyer; with the defaults, a speed
			// of 10 becomes 9 or 12.
			if(bombingLevel && SaveLoadData.currentSaveData.Difficulty != 1)
			{
				StrifeTurretBullet bulletController = bullet.GetComponent<StrifeTurretBullet>();
				if(bulletController != null)
				{
					if(SaveLoadData.currentSaveData.Difficulty == 0)
						bulletController.speed = bulletController.speed * easyFlakSpeedMultiplyer;
					else if(SaveLoadData.currentSaveData.Difficulty == 2)
						bulletController.speed = bulletController.speed * hardFlakSpeedMultiplyer;
					
				}
			}	
		}
			
		if(muzzelSmokePrefab != null)
		{
			// Only one smoke instance is kept per turret; the previous one is destroyed first.
			if(muzzelSmokeInstance != null)
				GameObject.Destroy(muzzelSmokeInstance);
			muzzelSmokeInstance = Instantiate(muzzelSmokePrefab, gunPoint.position, gunPoint.rotation) as GameObject;
			if(muzzelSmokeParent != null && muzzelSmokeInstance!= null)
				muzzelSmokeInstance.transform.parent = muzzelSmokeParent;
		}
		
	}
	#endregion
	#region Checklists
	
	/// <summary>
	/// A missing game manager or turretManager is only logged, and the method still returns true,
	/// so firing continues.
	/// </summary>
	public virtual bool CheckUpdateValid()
	{
		if(GameManager.GetInstance() != null)
		{
			if(GameManager.GetInstance().GetPaused() == true)
				return false;
		}
		else
		{
			Debug.Log(string.Concat("Cannot access Game manager in object :",transform.tag));
		}
		if(turretManager != null)
		{
			if(turretManager.IsDead())
				return false;
		}
		else
		{
			Debug.Log(string.Concat("Missing turretManager in StrifeTurretGunFiring :", transform.tag));
		}
		return true;
	}
	
	public virtual bool CheckIfOnScreen()
	{
		if(mainCamera == null)
		{
			mainCamera = Camera.main;
			if(mainCamera == null)
				return false;
		}
		if(mainCamera != null)
		{
			Vector3 screenPos = mainCamera.WorldToViewportPoint(transform.position);
			// The turret counts as on screen only when it is strictly inside the 0 to 1 viewport
			// range on both axes.
			if(screenPos.x >0 && screenPos.x < 1 && screenPos.y > 0 && screenPos.y < 1)
				return true;
		}
		return false;
		
	}
	#endregion
}
