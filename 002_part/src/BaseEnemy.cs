/*
 * Holds an enemy's health and the steps it runs on death, for both strafing and bombing play.
 * OnEnable picks health for the saved difficulty. Start then names the enemy from the level's
 * bombing target list, shows its ground reticle if it is a mission target, caches its child damage
 * receivers and registers it with StrifeEnemyManager. Damage arrives through EnemyDamageReciver
 * components and lowers health. Subclasses call DeathActions at zero health, which scores a kill,
 * splashes nearby enemies and plays an explosion once.
 */
using UnityEngine;

[System.Serializable]
public class BaseEnemy : MonoBehaviour
{
	public int 	health = 100;
	public int	easyHealth = 100;
	public int	hardHealth = 100;
		
	public GroundTargetReticle reticle;
	
	public EnemyTypes strafeEnemyType = EnemyTypes.NA; // needed by the score system
	public BombingEnemyTypes bombingEnemyType= BombingEnemyTypes.NA;
	public BombingEnemyName bombingEnemyName= BombingEnemyName.NA;

	public bool doseSplashDamage = false;
	public float splashDamage = 50;
	public float spashRadius = 5;

	public string[] deathSounds = new string[4]
	{
		"Explosion Strafing Mode 01",
		"Explosion Strafing Mode 02",
		"Explosion Strafing Mode 03",
		"Explosion Strafing Mode 04"
	};
	
	public float deathSoundVolume = 1.0f;

	public EnemyDamageReciver[] damageRecivers = new EnemyDamageReciver[0];

	/// <summary>
	/// Set at the end of DeathActions so later calls return at once; subclasses check it before
	/// calling the base so their own death steps run only once.
	/// </summary>
	protected bool deadActionsDone = false;

	public virtual void OnEnable()
	{
		// Only easy and hard replace health; any other difficulty keeps the value set on the
		// component.
		if (SaveLoadData.currentSaveData.Difficulty == (int)GameDifficulty.EASY)
			health = easyHealth;
		else if (SaveLoadData.currentSaveData.Difficulty == (int)GameDifficulty.HARD)
			health = hardHealth;
	}

	
	public virtual void Start()
	{
		LevelBlockManager blockManager = LevelBlockManager.GetInstance();
		if (blockManager != null)
		{
			foreach (LevelBlockManager.BombingTargetNameItem targetName in blockManager.bombNames)
			{
				// Uses Unity's Vector3 equality, which tolerates only tiny differences; the target
				// name must match a BombingEnemyName member or Enum.Parse throws.
				if (targetName.position == transform.position)
				{
					bombingEnemyName = (BombingEnemyName)System.Enum.Parse(typeof(BombingEnemyName), targetName.targetName);
					break;
				}
			}
			
			SetUpReticules();
		}
			
		// Cached before registering, so other enemies' splash damage can read this enemy's first
		// receiver.
		damageRecivers = gameObject.GetComponentsInChildren<EnemyDamageReciver>();
		
		StrifeEnemyManager.RegisterEnemy(this);
	}
	
	public virtual void Update()
	{}

	public virtual void TakeDamage(int damage)
	{
		// Only subtracts, so health can go below zero; subclasses check health afterwards to
		// trigger death.
		health -= damage;
	}
	
	public virtual bool IsDead()
	{
		return (health <= 0) ? true : false;
	}
	
	public virtual Vector3 GetPosition()
	{
		return transform.position;
	}
	
	public virtual bool PointInside(Vector3 point)
	{
		// Fetched fresh on each call and tested against each collider's axis-aligned bounds, not
		// its exact shape.
		EnemyDamageReciver[] enemies = gameObject.GetComponentsInChildren<EnemyDamageReciver>();
		for (int i = 0; i < enemies.Length; i++)
		{
			if (enemies[i].thisCollider != null)
			{
				if (enemies[i].thisCollider.bounds.Contains(point) == true)
					return true;
			}
		}
		return false;
	}
	
	
	public virtual void CalculateScore()
	{
		
	}

	
	public virtual void DeathActions()
	{
		if (deadActionsDone == true)
			return;
		
		if (strafeEnemyType != EnemyTypes.NA)
			ScoreCalcStrafing.AddKill(strafeEnemyType);
		
		
		if (doseSplashDamage == true) // splash the damage out
		{
			// Damage falls off linearly: with splashDamage 50 and radius 5, an enemy 2 units away
			// takes round(50 × (1 − 2 × 0.2)) = 30, and one 5 or more away takes none.
			float radiusHelper = 1 / spashRadius;
			for (int i = 0; i < StrifeEnemyManager.currentEnemies.Count; i++)
			{
				if (StrifeEnemyManager.currentEnemies[i] != null && StrifeEnemyManager.currentEnemies[i] != this)
				{
					// Only the first receiver of each other enemy decides eligibility and
					// distance.
					if (StrifeEnemyManager.currentEnemies[i].damageRecivers.Length > 0 && StrifeEnemyManager.currentEnemies[i].damageRecivers[0] != null)
					{
						if (StrifeEnemyManager.currentEnemies[i].damageRecivers[0].takesSplashDamage == true)
						{
							float distToCheck = Vector3.Distance(transform.position, StrifeEnemyManager.currentEnemies[i].damageRecivers[0].transform.position);
							if (distToCheck < spashRadius) // aint' got no value left
							{
								StrifeEnemyManager.currentEnemies[i].damageRecivers[0].TakeDamage(Mathf.RoundToInt(splashDamage * (1 - distToCheck * radiusHelper)));
							}
						}
					}
				}
			}
		}
		
        GameObject explosSound = SFXSpawn.PlaySound(transform.position, deathSounds, deathSoundVolume, 200) as GameObject;
		
		if (explosSound != null)
		{
			explosSound.transform.position = transform.position;
			// Parenting keeps the sound with the enemy if it moves.
			explosSound.transform.parent = transform;
		}
		
		deadActionsDone = true;
	}
	
	public virtual void SetUpReticules()
	{
		LevelBlockManager blockManager = LevelBlockManager.GetInstance();
		if(blockManager != null && GameManager.GetInstance() != null)
		{
			if (GameManager.GetInstance().bombingMission == false)
			{
                if ((strafeEnemyType == EnemyTypes.TRAIN_ARTILLERY || strafeEnemyType == EnemyTypes.TRAIN_CARRAGE))
                {
                    // Train types match only the value 5 and trucks only 2; other types match when
                    // their enum value equals the primary target, and a target of 0 never matches.
                    if ((int)blockManager.strafePrimaryTarget == 5 &&
                        (int)blockManager.strafePrimaryTarget != 0)
                        SetGroundTargetReticle(true);
                    else
                        SetGroundTargetReticle(false);
                }
                else if ((strafeEnemyType == EnemyTypes.TRUCK || strafeEnemyType == EnemyTypes.TRUCK_ARTILLERY))
                {
                    if ((int)blockManager.strafePrimaryTarget == 2 &&
                        (int)blockManager.strafePrimaryTarget != 0)
                        SetGroundTargetReticle(true);
                    else
                        SetGroundTargetReticle(false);
                }
				else if ((int)blockManager.strafePrimaryTarget == (int)strafeEnemyType &&
					 	(int)blockManager.strafePrimaryTarget != 0)
					SetGroundTargetReticle(true);
				else
					SetGroundTargetReticle(false);
				
			}
			else
			SetGroundTargetReticle(true);
		}
	}
	
	private void SetGroundTargetReticle(bool switchOn)
	{
		// Passing false does nothing, so an active reticle stays on.
		if (switchOn && reticle != null)
		{
			reticle.baseEnemy = this;
			reticle.gameObject.SetActive(switchOn);
			reticle.SetUp();
		}
	}
}
