/*
 * Drives a soldier's Animator from flags that other code sets. Fire and Die raise flags that
 * Update turns into Animator parameters through the SoldierAnimationHashes IDs, and SetSpeed sets
 * both the Speed parameter and the playback rate. Update also freezes the Animator while
 * GameManager reports a pause and restores the earlier rate afterwards. At Start, each instance
 * picks at random whether it fires standing.
 */
using UnityEngine;
using System;
[System.Serializable]
public class SoldierAnimationController : MonoBehaviour {

	public SoldierAnimationHashes hashes;
	public Animator anim;
	public float animationSpeedAjust = 0.9f;
	
	private int speed;
	private bool fire;
	private bool dead;
	private bool deadDone = false;
	private bool standFire = false;
	private bool stopped = false;
	private bool lastPaused = false;
	private float speedAtPaused;
	
	public virtual void Start () {
		deadDone = false;
		// Range(0, 100) returns 0 to 99, so values 51 to 99 make standFire true about 49% of the
		// time.
		int rand = UnityEngine.Random.Range(0, 100);
		
		if(rand > 50)
			standFire = true;
	}

	/// <summary>
	/// Deactivating the object also stops its Update, and the stopped flag makes repeated calls
	/// no-ops.
	/// </summary>
	public virtual void StopMovement () {
		if(!stopped) {
			this.gameObject.SetActive(false);
			stopped = !stopped;
		}
	}
	
	public virtual void StartMovement () {
		
		if(stopped) {
			this.gameObject.SetActive(true);
			stopped = !stopped;
		}
	}
	
	public virtual void Die () {
		if(!deadDone) {
			dead = true;
			anim.StopPlayback();
		}
	}
	
	public virtual void Fire () {
		fire = true;
		anim.speed = 1;
	}
	
	public virtual bool GetFiring () {
		if(!standFire)
			return anim.GetCurrentAnimatorStateInfo(0).IsName("Fire");
		else
			return anim.GetCurrentAnimatorStateInfo(0).IsName("Stand Shoot");
	}
	
	public virtual void SetSpeed (float curSpeed) {
		// Example: 2.7 sets the Speed parameter to 2 and anim.speed to 2.43 with the default 0.9
		// factor.
		speed = (int)curSpeed;
		anim.speed = curSpeed * animationSpeedAjust;
	}
	
	public virtual void Update () {
		if(GameManager.GetInstance() != null) {
			
			bool paused = GameManager.GetInstance().GetPaused();
			
			// The speed is saved only on the frame the pause begins and restored only on the frame
			// it ends.
			if(paused) {
				if(lastPaused != paused) {
					speedAtPaused = anim.speed;
					anim.speed = 0;
				}
				
				lastPaused = paused;
				return;
			} else {
				if(lastPaused != paused) 
					anim.speed = speedAtPaused;
				
				lastPaused = paused;
			}
		}
		
		if(hashes == null || anim == null) {
			return;
		}
		
		if(dead) {
			// After the first dead frame, the other parameters are cleared and Dead is raised
			// again at 1.5x speed until the Dead state is entered.
			if(deadDone) {
				anim.SetBool(hashes.deadBool, false);
				anim.SetBool(hashes.fireBool, false);
				anim.SetBool(hashes.standFireBool, false);
				anim.SetFloat(hashes.speedFloat, 0);
				
				if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Dead")) {
					anim.speed = 1.5f;
					anim.SetBool(hashes.deadBool, true);
				}
				
				return;
			} else {
				anim.SetBool(hashes.deadBool, true);
				deadDone = true;
				return;
			}
		}
		
		
		anim.SetFloat(hashes.speedFloat, (int)speed);
		
		// fire is consumed here, so the fire parameter is true for one Update and set false on the
		// next.
		if(fire) {
			if(standFire)
				anim.SetBool(hashes.standFireBool, fire);
			else
				anim.SetBool(hashes.fireBool, fire);
			fire = false;
		} else {
			
			if(standFire)
				anim.SetBool(hashes.standFireBool, fire);
			else
				anim.SetBool(hashes.fireBool, fire);
		}
	}
}
