/*
 * Relays FireGun to the assigned SoldierGun and ignores the call when none is set.
 */
using UnityEngine;
using System;
[System.Serializable]
public class SoldierFireGunEvent : MonoBehaviour {

	public SoldierGun gun;
	
	public virtual void FireGun () {
		if(gun != null)
			gun.FireGun();
	}
}
