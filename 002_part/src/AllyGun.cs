/*
 * Auto-fires at enemy planes: every 0.1 seconds it re-collects objects tagged "Enemy" and, if any
 * is within 50 units, spawns a visual bullet and resolves the hit with a raycast along the same
 * jittered aim. A hit subtracts 1 from the target's EnemyPlaneBaseScript.Health and stores this
 * object as Attacker, which that script later uses to credit the kill.
 */
using UnityEngine;

[System.Serializable]
public class AllyGun : MonoBehaviour
{
	public float GunTimer;
	public Transform BulletFlac;
	public Transform ExplosionEffect;
	public GameObject[] AllyPlanes;
	public AllyGun()
	{
		GunTimer = 0.1f;
	}
	public virtual void Start()
	{
		AllyPlanes = GameObject.FindGameObjectsWithTag("Enemy");
	}
	public virtual void Update()
	{
		var PraystationStarted = true;
		GunTimer -= Time.deltaTime;
		// The timer is reset to 0.1 rather than advanced, so any overshoot below zero is dropped
		// and at most one shot happens per frame.
		if (!(GunTimer > 0))
		{
			GunTimer = 0.1f;
			AllyPlanes = GameObject.FindGameObjectsWithTag("Enemy");
			var FirePew = false;
			{
				int planeIndex = 0;
				for (; planeIndex < AllyPlanes.Length; ++planeIndex)
				{
					if (!(Vector3.Distance(AllyPlanes[planeIndex].transform.position, transform.position) > 50))
					{
						FirePew = true;
					}
				}
			}
			if (FirePew == PraystationStarted)
			{
				var RandomXOset = Random.Range(-0.05f, 0.05f);
				var RandomYOset = Random.Range(-0.05f, 0.05f);
				// Offsets of up to 0.05 against a forward component of 1 tilt the aim by at most
				// about 2.9 degrees per axis.
				var TransDirection = transform.TransformDirection(new Vector3(RandomXOset, RandomYOset, 1));
				var BulletDrop = (Transform) UnityEngine.Object.Instantiate(BulletFlac, transform.position, Quaternion.identity);
				BulletDrop.eulerAngles = transform.eulerAngles;
				BulletDrop.Translate(Vector3.forward*CorePlayerPlane.PlaneSpeed*Time.deltaTime);
				Bullet bullet = null;
				// The bullet gets the same offsets as the raycast, so its flight matches the hit
				// test.
				bullet = BulletDrop.GetComponent("Bullet") as Bullet;
				bullet.XOffset = RandomXOset;
				bullet.YOffset = RandomYOset;
				var Ray = new RaycastHit();
				if (Physics.Raycast(transform.position, TransDirection, out Ray, 500) && Ray.collider.gameObject.tag == "Enemy")
				{
					var Explosion = (Transform) UnityEngine.Object.Instantiate(ExplosionEffect, Ray.point, Quaternion.identity);
					EnemyPlaneBaseScript Health = null;
					Health = Ray.transform.gameObject.GetComponent("EnemyPlaneBaseScript") as EnemyPlaneBaseScript;
					Health.Health = Health.Health - 1;
					Health.Attacker = gameObject;
				}
			}
		}
	}
	public virtual void DealWitBullet()
	{
	}
	public virtual void Main()
	{
	}
}
