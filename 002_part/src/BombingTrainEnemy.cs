/*
 * A train car enemy that, when health reaches zero or below, spawns each death prefab parented to
 * its attachment point and sets its live/dead switch to dead. It then yaws the car to a random
 * angle between minAngleChange and maxAngleChange, and reports the hit to the bombing score when
 * tagged BombTarget.
 */
using UnityEngine;

[System.Serializable]
public class BombingTrainEnemy : BaseEnemy 
{
	public GameObject[] deathPrefabs;
	public Transform deathAttachmentPoint;
	public EnemyLiveDeadSwitch liveDeathSwitch;
	public float minAngleChange = 20;
	public float maxAngleChange = 35;
	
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
		
		for(int i=0; i<deathPrefabs.Length;i++)
		{
			if(deathAttachmentPoint != null && deathPrefabs[i] != null)
			{
				GameObject explosion;
				explosion = Instantiate(deathPrefabs[i],deathAttachmentPoint.position,deathAttachmentPoint.rotation) as GameObject;
				explosion.transform.parent = deathAttachmentPoint;
			}
		}
		
		if(liveDeathSwitch != null)
		{
			liveDeathSwitch.SetAlive(false);
		}
		
		// The yaw is set, not added: with the defaults 20 and 35, the car ends up facing between
		// 20 and 35 degrees about world Y.
		float angle = Random.Range(minAngleChange,maxAngleChange);
		Vector3 euler = gameObject.transform.eulerAngles;
		euler.y = angle;
		gameObject.transform.eulerAngles = euler;
		
		if(gameObject.tag == "BombTarget")
			ScoreCalcBombing.BombLanded(bombingEnemyType, bombingEnemyName);
	}
	
}
