/*
 * Works like the ally gun with the sides swapped: every 0.1 seconds it fires when an object tagged
 * "Player" is within 50 units, spawning a jittered visual bullet and raycasting up to 500 units
 * along the same aim. Damage depends on the hit object's name. Ally planes lose 0.5 from their
 * EnemyPlaneBaseScript health, and the player plane lowers the static CorePlayerPlane.Health by
 * 0.5.
 */
using UnityEngine;

[System.Serializable]
public class EnemyGun : MonoBehaviour
{
	public float GunTimer;
	public Transform BulletFlac;
	public Transform ExplosionEffect;
	public GameObject[] AllyPlanes;
	public EnemyGun()
	{
		GunTimer = 0.1f;
	}
	public virtual void Start()
	{
		AllyPlanes = GameObject.FindGameObjectsWithTag("Player");
	}
	public virtual void Update()
	{
		var PraystationStarted = true;
		GunTimer -= Time.deltaTime;
		// Resetting to 0.1 instead of adding drops any overshoot, so this fires at most once per
		// frame.
		if (!(GunTimer > 0))
		{
			GunTimer = 0.1f;
			AllyPlanes = GameObject.FindGameObjectsWithTag("Player");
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
				// X and Y offsets of up to 0.05 against a forward component of 1 give a spread of
				// about 2.9 degrees each way.
				var TransDirection = transform.TransformDirection(new Vector3(RandomXOset, RandomYOset, 1));
				var BulletDrop = (Transform) UnityEngine.Object.Instantiate(BulletFlac, transform.position, Quaternion.identity);
				BulletDrop.eulerAngles = transform.eulerAngles;
				BulletDrop.Translate(Vector3.forward*CorePlayerPlane.PlaneSpeed*Time.deltaTime);
				Bullet bullet = null;
				bullet = BulletDrop.GetComponent("Bullet") as Bullet;
				bullet.XOffset = RandomXOset;
				bullet.YOffset = RandomYOset;
				var Ray = new RaycastHit();
				if (Physics.Raycast(transform.position, TransDirection, out Ray, 500) && Ray.collider.gameObject.tag == "Player")
				{
					var Explosion = (Transform) UnityEngine.Object.Instantiate(ExplosionEffect, Ray.point, Quaternion.identity);
					print(Ray.transform.gameObject);
					// Only these two exact names take damage; any other object tagged "Player"
					// gets the explosion but no change in health.
					if (Ray.transform.gameObject.name == "AllyPlaneTest(Clone)")
					{
						EnemyPlaneBaseScript Health = null;
						Health = Ray.transform.gameObject.GetComponent("EnemyPlaneBaseScript") as EnemyPlaneBaseScript;
						Health.Health = Health.Health - 0.5f;
					}
					else
					{
						if (Ray.transform.gameObject.name == "PlayerPlane")
						{
							CorePlayerPlane PlayersHealth = null;
							PlayersHealth = Ray.transform.gameObject.GetComponent("CorePlayerPlane") as CorePlayerPlane;
							CorePlayerPlane.Health -=0.5f;

						}
					}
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
