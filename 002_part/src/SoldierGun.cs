/*
 * Resolves one shot each time FireGun is called. If the StrafePlayerControl object lies within a
 * distance band and inside a cone ahead of the gun, measured on the ground plane, the shot damages
 * its PlayerDamageManager and plays a hit sound attached to the player. Every call also plays a
 * firing sound and spawns a muzzle flash, which Update removes after muzzelFlashLength seconds.
 * The player transform is looked up lazily and cached.
 */
using UnityEngine;
using System;
[System.Serializable]
public class SoldierGun : MonoBehaviour {

	public Transform player;
	
	public float minDist = 5;
	public float maxDist = 15;
	/// <summary>
	/// This is the full cone width in degrees. FireGun compares against half of it, so 15 allows
	/// 7.5 either side of forward.
	/// </summary>
	public float fireAngle = 15;
	public int playerDamage = 1;
	
	public Transform muzzelAttachPoint;
	public GameObject muzzelAttachPrefab;
	public float muzzelFlashLength = 0.1f;
	
	private GameObject flash;
	private float currentFlashtime;
	
	/// <summary>
	/// Sound names passed to SFXSpawn.PlaySound when a shot hits the player.
	/// </summary>
	public string [] planeHitSounds = new string []{"Aircraft Hit Ping 01", "Aircraft Hit Ping 02", "Aircraft Hit Ping 03", "Aircraft Hit Ping 04", "Aircraft Hit Ping 06", "Aircraft Hit Ping 07", "Aircraft Hit Ping 08", "Aircraft Hit Ping 09", "Aircraft Hit Ping 10", "Aircraft Hit Ping 11", "Aircraft Hit Ping 12", "Aircraft Hit Ping 13", "Aircraft Hit Ping 14", "Aircraft Hit Ping 15", "Aircraft Hit Ping 16", "Aircraft Hit Ping 17", "Aircraft Hit Ping 18", "Aircraft Hit Ping 19", "Aircraft Hit Ping 20", "Aircraft Hit Ping 21", "Aircraft Hit Ping 22", "Aircraft Hit Ping 23", "Aircraft Hit Ping 24", "Aircraft Hit Ping 25"};
	
	public string [] firingSounds = new string [0];
	
	public virtual void Start () {
		GetPlayer();
	}
	
	public virtual void Update () {
		if(flash != null) {
			currentFlashtime += Time.deltaTime;
			
			if(currentFlashtime > muzzelFlashLength)
				Destroy(flash);
		}
	}
	
	public virtual void FireGun () {
		GetPlayer();
		
		// All three points drop y, so distance and angle ignore height. For example, a player 50
		// units up and 10 units away horizontally counts as 10 away.
		Vector3 v1 = transform.position;
		v1.y = 0;
		Vector3 v2 = transform.position + transform.forward;
		v2.y = 0;
		Vector3 target = player.position;
		target.y = 0;
		
		float dist = Vector3.Distance(v1, target);
		
		// Both bounds are exclusive, so with the defaults a distance of exactly 5 or 15 misses.
		if(dist > minDist && dist < maxDist) {
			float angle = CalculateAngle.CalclulateAngleDeg(v1, v2, target);
			
			if(angle < fireAngle*0.5f) {
				PlayerDamageManager damage = (PlayerDamageManager)player.gameObject.GetComponent(typeof(PlayerDamageManager));
				damage.TakeDamage(playerDamage);
				
				GameObject hitPing = SFXSpawn.PlaySound(player.position, planeHitSounds, 10, 100);
				
				if(hitPing != null) {
					hitPing.transform.position = player.position;
					hitPing.transform.parent = player;
				}
			}
		}
		
		GameObject Sound = SFXSpawn.PlaySound(transform.position, firingSounds, 10, 100);
		if(Sound != null) {
			Sound.transform.position = this.transform.position;
			Sound.transform.parent = this.transform;
		}
		
		//fire gun effect
		if(muzzelAttachPoint != null && muzzelAttachPrefab != null) {
			
			// Only one flash exists at a time: a new shot replaces it and restarts the timer.
			if(flash != null)
				Destroy(flash);
				
			flash = (GameObject)Instantiate(muzzelAttachPrefab, muzzelAttachPoint.position, muzzelAttachPoint.rotation);
			currentFlashtime = 0;
			
			if(flash != null)
				flash.transform.parent = muzzelAttachPoint;
		}
	}
	
	public virtual void GetPlayer () {
		if(player == null) {
			StrafePlayerControl control = GameObject.FindObjectOfType(typeof(StrafePlayerControl)) as StrafePlayerControl;
			
			if(control != null)
				player = control.transform;
		}
	}
}
