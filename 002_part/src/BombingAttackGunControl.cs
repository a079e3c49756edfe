/*
 * Fires a gun on a fixed interval while the linked plane mover allows shooting. Every
 * timeBetweenShots seconds it spawns a bullet and a muzzle flash at its own transform. It then
 * casts a 40-unit ray from gunPoint and deals 1 damage to a PlayerDamageReciver on a collider
 * tagged Player.
 */
using UnityEngine;

[System.Serializable]
///<summary>
///Air Attack Gun Control
///This script controls the air attacker gun
///</summary>
public class BombingAttackGunControl : MonoBehaviour
{
	
	public Transform gunPoint;
	public float timeBetweenShots = 0.5f;
	private float currentTimeBetweenShots = 0;
	public GameObject bulletPrefab;
	public GameObject muzzelFlashPrefab;
	public BombingAttackPlaneMover airAttackerMover;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		if(airAttackerMover != null){
			// The timer is kept, not reset, while shooting is blocked, so the first shot after
			// resuming can come early.
			if(!airAttackerMover.canShoot){
				return;
			}
		}
		currentTimeBetweenShots += Time.deltaTime;
		if(currentTimeBetweenShots >= timeBetweenShots){
			if(bulletPrefab != null){
				Instantiate(bulletPrefab, transform.position, transform.rotation);
			}
			
			if(muzzelFlashPrefab != null){
				GameObject muzzelFlash = (GameObject)Instantiate(muzzelFlashPrefab) as GameObject;
				muzzelFlash.transform.position = transform.position;
				muzzelFlash.transform.parent = transform;
			}
			currentTimeBetweenShots = 0;
			RaycastHit hit = new RaycastHit();
			// When nothing is hit the struct stays default, so its collider is null and the check
			// below skips.
			Physics.Raycast(gunPoint.position, gunPoint.forward, out hit, 40);
			if(hit.collider != null){
				if(hit.collider.tag == "Player"){
					PlayerDamageReciver player = hit.collider.gameObject.GetComponent<PlayerDamageReciver>() as PlayerDamageReciver;
					if(player != null){
						player.TakeDamage(1);
					}
				}
			}
		}
	}
}
