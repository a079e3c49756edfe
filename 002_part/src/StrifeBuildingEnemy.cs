/*
 * Destructible ground target. On death it runs the shared death steps, plays named pooled
 * particles at an attachment point and switches to its dead mesh. Bomb targets are also reported
 * to the game and the bombing score.
 */
using UnityEngine;

[System.Serializable]
public class StrifeBuildingEnemy : BaseEnemy
{

	public string[] deathParticleNames = new string[2]{"Truck Fire", "Truck Exploasion"};
	public GameObject[] deathPrefabs = new GameObject[0];
	public Transform deathAttachmentPoint;
	public EnemyLiveDeadSwitch liveDeathSwitch;

    public int fodderTutorialHealth = 2;
	
	bool deathPlayed = false;
	
	
	public override void Start()
	{
		base.Start();
        // Runs after OnEnable's difficulty health, so tutorial fodder always uses
        // fodderTutorialHealth.
        if(strafeEnemyType == EnemyTypes.FODDER && ZenraviaScenes.TutorialEngaged)
            health = fodderTutorialHealth;
	}
	
	
	public override void Update()
	{
		base.Update();
	}
	
	public override void TakeDamage(int damage)
	{
		base.TakeDamage(damage);
		if (health <= 0)
			DeathActions();
	}
	
	public override void DeathActions()
	{
		if (deadActionsDone == true)
			return;
		
		base.DeathActions();
		
		if (deathPlayed == false)
		{
			foreach (string particle in deathParticleNames)
			{
				if (deathAttachmentPoint != null)
				{
					// Each particle follows the attachment point; a name missing from
					// ParticleManager returns null and is skipped.
					GameObject thisParticle = ParticleManager.RequestPartical(particle, deathAttachmentPoint.position, deathAttachmentPoint.rotation);
					if (thisParticle != null)
						thisParticle.transform.parent = deathAttachmentPoint;
				}
			}
			
			if (liveDeathSwitch != null)
				liveDeathSwitch.SetAlive(false);
			
			if (gameObject.tag == "BombTarget")
			{
				if (GameManager.GetInstance() != null)
					GameManager.GetInstance().BombingTargetDestroyed();
					
				ScoreCalcBombing.BombLanded(bombingEnemyType, bombingEnemyName);
			}
			
			deathPlayed = true;
		}
		
	}
}
