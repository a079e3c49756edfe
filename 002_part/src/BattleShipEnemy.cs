/*
 * Applies damage to a ship enemy and runs death actions once health reaches zero. It also attaches
 * explosion effects to a forward and a rear point depending on which end was hit. In the
 * two-argument TakeDamage, the first hit on an end explodes at that end. A later hit on an end
 * that has already exploded spreads to the other end, if that end has not exploded yet.
 */
using UnityEngine;

[System.Serializable]
public class BattleShipEnemy : BaseEnemy {
	
	public Transform forwardBombPoint;
	public Transform rearBombPoint;
	public GameObject explosionPrefab;
	
	bool forwardHit = false;
	bool rearHit = false;

	public override void TakeDamage(int damage){
		base.TakeDamage(damage);
		if(health <= 0){
			DeathActions();
		}
	}
	
	public virtual void  TakeDamage ( int damage  ,   bool forward  ){
		TakeDamage(damage);
		if(forward){
			if(forwardHit){
				if(!rearHit){
					AttachExplosion(rearBombPoint, explosionPrefab);
				}
				rearHit = true;
			}
			else{
				AttachExplosion(forwardBombPoint, explosionPrefab);
				forwardHit = true;
			}
		}
		else{
			if(rearHit){
				if(!forwardHit){
					AttachExplosion(forwardBombPoint, explosionPrefab);
				}
				forwardHit = true;
			}
			else{
				AttachExplosion(rearBombPoint, explosionPrefab);
				rearHit = true;
			}
		}
	}
	
	private void AttachExplosion(Transform point, GameObject explosion){
		if(point != null){
			if(explosion != null){
				var explosionObj = Instantiate(explosion) as GameObject;
				if(explosionObj != null){
					explosionObj.transform.position = point.position;
					explosionObj.transform.rotation = point.rotation;
					explosionObj.transform.parent = point;
				}
			}
		}
	}
	
	public override void DeathActions()
	{
		// Returns at once if deadActionsDone is already set, so repeated lethal hits do not report
		// the bomb again.
		if(deadActionsDone){
			return;
		}
		base.DeathActions();
		ScoreCalcBombing.BombLanded(bombingEnemyType, bombingEnemyName);
		
	}
}
