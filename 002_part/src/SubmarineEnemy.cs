/*
 * A submarine enemy that, on dying, reports the hit to the bombing score and marks its live/dead
 * switch dead. It spawns a standard explosion if its SubmarineManager reports it has surfaced, or
 * a water explosion otherwise. It then picks a random dead pose that Update eases the hull toward
 * each frame.
 */
using UnityEngine;

[System.Serializable]
public class SubmarineEnemy : BaseEnemy
{	
	public SubmarineManager subManager;
	public Transform explosionAttachPoint;
	public GameObject waterExplosionPrefab;
	public GameObject standardExplosionPrefab;
	public EnemyLiveDeadSwitch liveDeadSwitch;
	public Transform subRoot;
	public Transform deadAngle;
	private bool rotateToDead;
	
	public override void  Update ()
	{
		base.Update ();
	
		if(rotateToDead && subRoot != null)
		{
			// LerpAngle by deltaTime closes only a share of the remaining gap each frame (about
			// 1/60 at 60 fps), so the hull eases in along the shortest way round 360.
			float angleZ = Mathf.LerpAngle(subRoot.eulerAngles.z,deadAngle.eulerAngles.z,Time.deltaTime);
			Vector3 localEuler = subRoot.eulerAngles;
			localEuler.z = angleZ;
			subRoot.eulerAngles = localEuler;
			
			float angleY =Mathf.LerpAngle(subRoot.eulerAngles.y,deadAngle.eulerAngles.y,Time.deltaTime);
			Vector3 localEulerY = subRoot.eulerAngles;
			localEulerY.y = angleY;
			subRoot.eulerAngles = localEulerY;
		}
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
		
		ScoreCalcBombing.BombLanded(bombingEnemyType, bombingEnemyName);
		
		if(liveDeadSwitch != null)liveDeadSwitch.alive = false;
		
		if(subManager != null && explosionAttachPoint != null)
		{
			GameObject explosion;
			if(subManager.HasRisen ())
			{
				if(standardExplosionPrefab != null)
				{
					explosion = Instantiate(standardExplosionPrefab,explosionAttachPoint.position,Quaternion.identity) as GameObject;
					if(explosion!=null)explosion.transform.parent = explosionAttachPoint;
				}
			}
			else if(waterExplosionPrefab != null)
			{
				explosion = Instantiate(waterExplosionPrefab,explosionAttachPoint.position,Quaternion.identity) as GameObject;
				if(explosion!=null)explosion.transform.parent = explosionAttachPoint;
			}
		}
		
		if(deadAngle != null)
		{
			Vector3 deadSubAngle = new Vector3(0,0,0);
			// The range comes from deadAngle's current angles, read as 0 to 360. For example, a z
			// of 20 picks between -20 and 20, and the result is written back as the target pose.
			deadSubAngle.z = Random.Range(deadAngle.eulerAngles.z,-deadAngle.eulerAngles.z);
			deadSubAngle.y = Random.Range(deadAngle.eulerAngles.y,-deadAngle.eulerAngles.y);
			deadAngle.eulerAngles = deadSubAngle;
			rotateToDead = true;
		}
	}
}
