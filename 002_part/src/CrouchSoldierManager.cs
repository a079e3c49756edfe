/*
 * Drives a soldier's firing loop: once the player is within range it fires on a random timer,
 * triggering the Fire animation and a gun sound, and freezes the animator while the game is
 * paused.
 */
using UnityEngine;

[System.Serializable]
public class CrouchSoldierManager : MonoBehaviour
{
	public CrouchSoldierAnimationHashes animHashes;
	
	public Animator anim;
	
	public bool test;
	

	public float startFiringDist = 10;
	
	public float minFireTime = 3;
	public float maxFireTime = 3;
	
	float fireTime = 3;
	float currentFireTime;
	
	
	GameManager gameMnger;
	
	bool lastPaused;
	
	float curAnimSpeed;
	
	Transform playerTrans;

    public string[] firingSounds = new string[0];
	
	public void Start()
	{

        SetFireTime();


        StrafeSoundManager strafeSoundManager = StrafeSoundManager.GetInstance();
        if (strafeSoundManager != null)
        {
            strafeSoundManager.RegisterNewSoundObject(SoundObject.SOLDIER, transform);
        }

        // Squared once so Update can compare against SqrMagnitude without a square root: 10
        // becomes 100, so a player 8 units away (64) is in range.
        startFiringDist *= startFiringDist;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (gameMnger == null)
			gameMnger = GameManager.GetInstance();
	
		if (gameMnger != null)
		{
			if (playerTrans == null)
			{
				playerTrans = gameMnger.playerTrans;
				return;
			}
			
			if (Vector3.SqrMagnitude(playerTrans.position - transform.position) > startFiringDist)
				return;
			
			if (gameMnger.GetPaused() != lastPaused)
			{
				lastPaused = gameMnger.GetPaused();
				// Stores the animator speed when pausing and restores it on resume; this runs only
				// when the paused state changes.
				if (lastPaused == true)
				{
					curAnimSpeed = anim.speed;
					anim.speed = 0;
				}
				else
				{
					anim.speed = curAnimSpeed;
				}
			}
			
			if (lastPaused == true)
				return;
		}
	
		// Without a GameManager the range and pause checks are skipped and the soldier fires on
		// its timer alone.
		currentFireTime += Time.deltaTime;
		
		if (currentFireTime >= fireTime)
		{
			anim.SetTrigger("Fire");
			anim.speed = 2.0f;
			SetFireTime();

            GameObject gunSound = SFXSpawn.PlaySound(transform.position, firingSounds, 10, 100) as GameObject;
			
			if (gunSound != null)
			{
				gunSound.transform.position = transform.position;
				gunSound.transform.parent = transform;
			}
		}
	}
	
	void SetFireTime()
	{
		fireTime = Random.Range(minFireTime, maxFireTime);
		currentFireTime = 0;
	}
	
	public void StartDieAnim()
	{
		anim.SetTrigger("Die");
	}
}
