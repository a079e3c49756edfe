/*
 * Turns an attack plane into a falling wreck when its health runs out. Death actions free the
 * rigidbody, give it the path mover's current velocity and attach a smoke trail. Start records the
 * starting scale and height. While dead and above y = 0, Update shrinks the body with height: with
 * endScaleFactor 0.5 and a start height of 10, at height 5 the scale factor is 0.75.
 */
using UnityEngine;

[System.Serializable]
public class BombingAttackPlaneEnemy : BaseEnemy {
	
	public BombingAttackPlane thisManager;
	public Rigidbody thisRigidbody;
	
	public float endScaleFactor = 0.5f;
	Vector3 startScale = new Vector3(1,1,1);
	public float startHeight = 1;
	
	public GameObject smokeTrailPrefab;
	public Transform smokeTrailAttachPoint;
	
	public override void  Start (){
		if(thisRigidbody != null){
			startScale = thisRigidbody.transform.localScale;
			startHeight = thisRigidbody.transform.position.y;
		}
		base.Start();
	}
	
	public override void  Update (){
		base.Update();
		if(health <= 0){
			if(thisRigidbody != null){
				if(thisRigidbody.transform.position.y > 0){
					float factor = Mathf.Lerp(endScaleFactor, 1, Mathf.InverseLerp(0, startHeight, thisRigidbody.transform.position.y));
					thisRigidbody.transform.localScale = startScale * factor;
				}
			}
		} 
	}
	
	public override void  TakeDamage (int damage){
		base.TakeDamage(damage);
		if(health <= 0){
			DeathActions();
		}
	}
	
	public override void DeathActions()
	{
		if(deadActionsDone){
			return;
		}
		base.DeathActions();
		if(thisRigidbody != null){
			thisRigidbody.constraints = RigidbodyConstraints.None;
			if(thisManager != null){
				thisRigidbody.velocity = thisManager.currentVelocity;
			}
		}
		if(smokeTrailPrefab != null){
			if(smokeTrailAttachPoint != null){
				GameObject newSmokeTrail = (GameObject)Instantiate(smokeTrailPrefab);
				newSmokeTrail.transform.position = smokeTrailAttachPoint.position;
				newSmokeTrail.transform.parent = smokeTrailAttachPoint;
			}
		}
	}
}
