/*
 * Detonates a projectile once it is within 50 units of its target: it spawns the explosion prefab,
 * damages the target and destroys itself. A non-player target's root object takes one hit, while
 * the player plane loses two health and gets shake, a bloom flash and a sound.
 */
using UnityEngine;

[System.Serializable]
public class AABulletAddon : MonoBehaviour {
	public Transform TargetPoint;
	public Transform Explode;
	// Use this for initialization
	
	public void Start () {	
	}
	
	public void Update () {
		if(TargetPoint != null){
			if(Vector3.Distance(TargetPoint.position,transform.position) <= 50){ //Explode If I see its hte right thing.
					print("BOOM");
				var explosion = (Transform) Instantiate(Explode, transform.position, Quaternion.identity);
				if(TargetPoint.gameObject.name != "PlayerPlane"){
					var DestructableObjectScript = TargetPoint.gameObject.transform.root.gameObject.GetComponent(typeof(DestructableObject)) as DestructableObject;
					if(DestructableObjectScript != null)
					DestructableObjectScript.GotHit(1, "999");
				}else{
					Jitterscript.PlaneKnocked = 0.5f;
					CamScript.Flashing = true;
					CorePlayerPlane.Health -= 2;
					SFXSpawn.PlaySound(transform.position,new string[]{"PlayerHitFlack"},0.5f,1000);
				}	
				Destroy(gameObject);
			}
		}	
	}
}
