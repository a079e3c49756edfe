/*
 * A destructible building enemy: once damage takes health to zero or below, it plays named
 * particle effects at an attachment point and switches its live/dead components to dead. If tagged
 * BombTarget, it also tells the game manager that a bombing target was destroyed, and it reports
 * the hit to the bombing score.
 */
using UnityEngine;

[System.Serializable]
public class BombingBuildingEnemy : BaseEnemy 
{
	public string[] deathParticleNames = new string[] {"Truck Fire"};
	public GameObject[] deathPrefabs;
	public Transform deathAttachmentPoint;
	public EnemyLiveDeadSwitchMateral[] liveDeathSwitches = new EnemyLiveDeadSwitchMateral[0];
	public EnemyLiveDeadSwitch[] liveDeathSwitchesObjects =new EnemyLiveDeadSwitch[0];
	public override void Update ()
	{
		base.Update ();
	}
	
	public override void TakeDamage (int damage)
	{
		base.TakeDamage (damage);
		if(health <= 0)
		{
			DeathActions();
		}
	}
	
	/// <summary>
	/// Set at the end of the death block, so the effects, switches, target notice and score report
	/// run at most once, even if DeathActions is reached again before deadActionsDone stops it.
	/// </summary>
	private bool deathPlayed;
	
	public override void DeathActions()
	{
		if(deadActionsDone)return;
		
		base.DeathActions();
		
		if(!deathPlayed)
		{
			for(int i=0; i<deathParticleNames.Length;i++)
			{
				// With no attachment point, no effect is requested. A returned effect is parented
				// to the point so it follows it.
				if(deathAttachmentPoint != null)
				{
					GameObject deathVFX = ParticleManager.RequestPartical(deathParticleNames[i],deathAttachmentPoint.position, deathAttachmentPoint.rotation);
					if(deathVFX != null)deathVFX.transform.parent = deathAttachmentPoint;
				}
			}
			
			foreach(EnemyLiveDeadSwitchMateral switcher in liveDeathSwitches)
			{
				if(switcher != null)
				{
					switcher.alive = false;
				}
			}
			
			foreach(EnemyLiveDeadSwitch switcher in liveDeathSwitchesObjects)
			{
				if(switcher != null)
				{
					switcher.alive = false;
				}
			}
			
			
			if(gameObject.tag == "BombTarget" && GameManager.GetInstance() != null)
				GameManager.GetInstance().BombingTargetDestroyed();
			
			ScoreCalcBombing.BombLanded(bombingEnemyType, bombingEnemyName);
			
			deathPlayed = true;
		}
	}
}
