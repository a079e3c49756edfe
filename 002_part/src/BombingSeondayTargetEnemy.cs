/*
 * A secondary bombing target that, on dying, requests each named particle effect at its attachment
 * point, reports the hit to the bombing score and sets its single live/dead switch to dead.
 */
using UnityEngine;

[System.Serializable]
public class BombingSeondayTargetEnemy : BaseEnemy 
{
	public string[] deathParticleNames = new string[] {"Truck Fire","Truck Exploasion"};
	public GameObject[] deathPrefabs;
	public Transform deathAttachmentPoint;
	public EnemyLiveDeadSwitch liveDeathSwitch;
	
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
	
	public override void DeathActions()
	{
		if(deadActionsDone)return;
		
		base.DeathActions();
		
		for(int i=0; i<deathParticleNames.Length;i++)
		{
			if(deathAttachmentPoint != null)
			{
				GameObject deathVFX = ParticleManager.RequestPartical(deathParticleNames[i],deathAttachmentPoint.position, deathAttachmentPoint.rotation);
				if(deathVFX != null)deathVFX.transform.parent = deathAttachmentPoint;
			}
		}
		
		// The score is skipped only when both type and name are NA; either one being set is enough
		// to report.
		if(bombingEnemyType != BombingEnemyTypes.NA || bombingEnemyName != BombingEnemyName.NA)
			ScoreCalcBombing.BombLanded(bombingEnemyType, bombingEnemyName);
		
		if(liveDeathSwitch != null)
		{
			liveDeathSwitch.SetAlive(false);
		}
	}

}
