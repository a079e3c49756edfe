/*
This script is attached to turrents. This is like the ally anti air turret except with my formatting etc. 

It is an unused script however. This was the first 'ground based turret set', however it is no longer in use, owing to the fact that when a plane drifts over the turrent damages it as the pattern followed is that of the vectorline to their drift point
*/
using System;
using UnityEngine;

[System.Serializable]
public class DogfightGroundGun  : MonoBehaviour  {

//who am I?
public bool EnemyFalseAllyTrue;
public int IDStamp = 999;

//delay between shots (very high as it uses its guns to control the guns)
float GunTimer = 0.1f;

//placeholders for resources (an explosion FX - i never got around to using this)
public Transform BulletFlac;
public Transform ExplosionEffect;

//placeholders for the friendly flak code to look for for specific scenarios
public GameObject[] Targets;
public Transform targetTrans;

public virtual void  Start (){
	///if an ally object find all enemies, otherwise archive all allies
		if(EnemyFalseAllyTrue == false)
		Targets = GameObject.FindGameObjectsWithTag("Player");
		else Targets = GameObject.FindGameObjectsWithTag("Enemy");	
}

///update code for friendly flak cannon on battefield (part of long standing 'friendy fire' idea). None of the other missions require this apart from the Western Front missions (added for that section only).
///the idea is to create a danger zone for movement in a defence-based mission, where you dont want allies to follow a vectorline drift into this..
///this is not actually being used, check the per k movements to see if this is still in the reins or if they decided to remove the ground based weapons requests.
public virtual void  Update (){
	//tick-tock..
	GunTimer -= Time.deltaTime;
		// The first shot can come 0.1 s after start, then at most every 8 seconds.
		if(GunTimer <= 0){
			GunTimer = 8;//8 seconds until we can shoot again (short enoguh to react, but long enough so that you get to see a clear miss if you are too slow to turn since they 'punish to do so').
				// targetTrans is never assigned in this class, so it must be set from outside
				// before anything fires.
				if(targetTrans == null) return;//nope dont shoot  not armed...
			// The 5000 check is always implied by the 1000 check, so the range is effectively
			// 1000.
			if (Vector3.Distance(targetTrans.position, transform.position) <= (5000) && Vector3.Distance(targetTrans.position, transform.position) <= (1000)){
				//create bullet, set firing direction, add it to the bulletsys container
				Transform BulletFlacT;
				BulletFlacT = (Instantiate(BulletFlac, transform.position, Quaternion.identity) as Transform);
				BulletFlacT.eulerAngles = transform.eulerAngles;
				// The bullet is nudged forward by one frame of player speed so it starts ahead of
				// the muzzle.
				BulletFlacT.Translate(new Vector3 (0, 0, CorePlayerPlane.PlaneSpeed * Time.deltaTime));
				Bullet  SubDog = null;
				// The prefab must carry both Bullet and AABulletAddon; lookup by name returns null
				// otherwise and the assignments throw.
				SubDog = BulletFlacT.GetComponent("Bullet") as Bullet;	
				SubDog.XOffset = 0.0f;
				SubDog.YOffset = 0.0f;
				AABulletAddon  SubDog02 = null;
				SubDog02 = BulletFlacT.GetComponent("AABulletAddon") as AABulletAddon;
				SubDog02.TargetPoint = targetTrans;	//pass down target info so that the bullet detects me..
			}
		}
}

//unsused, planned by i dont remember why..
public virtual void  DealWitBullet (){
}
}
