/*
Not really used anymore apart from the asset hunting code, I go to the destructable object class to look for an apt anti-air tag to store all the AA html objects for later sorting and the ally code is based off a failed idea (and needs converting into destructable obct for that to happen..)
*/
using System;
using UnityEngine;

[System.Serializable]
public class AntiAirTurret  : DestructableObject  {
//used to produce an explosion to create actual damage points, as well as in the future an effect object
	
public Transform ExplosionFX;
public int AntiAirStrenght;
public EnemyLiveDeadSwitch DeadLiveSwitch;
public DogFightTurretAngleController TurretCont;
public GameObject TurretBody;

public virtual void  Start (){
	//type of turret..
		if (AntiAirStrenght == 0) Health = 2;
}

///if destroyed, clean up script to show that this object was destroyed (ie it should blow up and die silly!)
public virtual void  Update (){
	// Health is checked each frame; Destroy(this) stops further runs, so the teardown happens
	// once.
	if((Health <= 0)){
		Instantiate(ExplosionFX, transform.position, Quaternion.identity);	//produce flames and smoke
		DeadLiveSwitch.alive = false;				//so allies know he was gunned
		(transform).gameObject.tag = "Untagged";		//remove him from being a target
		Destroy(TurretCont);						//remove the turrets controller
		Destroy(TurretBody);						//remove turret rotation
		Destroy(this);
	}
}
}
