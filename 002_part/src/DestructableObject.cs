/*
This script is the mother of planes, it takes all the stuff I wanted to be inherited by the player and enemy planes and adds it here.. the rest are unique enough that they get the extreme child seperate treatment.
Here is where the classes that controll health are controlled. They keep a record of who their last shooter was.
*/
using System;
using UnityEngine;

[System.Serializable]
public class DestructableObject  : MonoBehaviour  {
//audios to use if the plane is hit in the apt areas (ie not the drifter/land planes)
public AudioSource damageSFXIfUsed;
public AudioClip[] damageSFXs;
//store time for cooldown times.
public float sinceLastHit;
public float DestroyedTimer = 999;
public int PlaneTypeIfRelivent;
//how healthy I am?
public float Health = 200;
//denominator for who I am
public int PlaneID = 999;
//are we the enemy?
public bool AlliesTrueEnemiesFalse;
//which faction are we?
public int CombateeType;
public int SkillIfAny;
//who shot me?
public string LastShotByTag = String.Empty;
//the act of being above the rest of my defence SFX and effects, control what my defence FX are..
public Transform DamageFX;
public ParticleSystem DamagePlay;
public Transform SmokeFX;
public DamageFX[] DestructionVarFXs;

//called by code to make me take damage
public virtual void  GotHit ( float Damage, string TempAttackerID  ){
// sinceLastHit is only reset here; the class never advances it.
sinceLastHit = 0;//put timer to zero so that the collider has to wait another 0.1 seconds to enable back

	//if taking this hit means I would die, then start my destruction timer and effects...
	if(Health - Damage <= 0) {	//death
		// 999 marks "not yet dying", so a second lethal hit does not restart the timer.
		if (DestroyedTimer == 999) DestroyedTimer = 5;
		if (SmokeFX != null) SmokeFX.gameObject.SetActive(true);
		
		//if I have fx related to destruction (for player and specific AI planes) then create them
		if (DestructionVarFXs != null){
			for (int A = 0; A < DestructionVarFXs.Length; A++){
				// Assumes no element of the array is null.
				DestructionVarFXs[A].TriggeredDead = true;
			}
		}
	}
	
	//oh burn, I's alive, so flag who hit me
	if(Health > 0){
		Health -= Damage;
		LastShotByTag = TempAttackerID;
	}
	

			//if I have a sound effect to play, play in under request (unused mostly
			if (damageSFXIfUsed != null){
				damageSFXIfUsed.volume = 1;
				// A clip already playing is not restarted, so rapid hits do not stack sounds;
				// volume is still reset to 1.
				if(!damageSFXIfUsed.isPlaying){
					if (damageSFXs != null)
						damageSFXIfUsed.clip = damageSFXs[UnityEngine.Random.Range(0,damageSFXs.Length)];
					damageSFXIfUsed.Play();
			}
			}
	
	//if I have a visual effect when taking damage, then create it in under request (unused mostly)
	if(DamageFX != null) Instantiate(DamageFX, transform.position, Quaternion.identity);
	if (DamagePlay != null) DamagePlay.Emit(1);
}

//return health to request
public virtual int GetHealth (){
	// Truncates toward zero, so 0.5 health reports 0 and -0.5 also reports 0.
	return ((int)Health);
}
}
