/*
 * Damage receiver for a bombing-mode plane: it forwards damage to its enemy, marks each hit with a
 * bullet hole that moves with the plane, and spawns one explosion the first time it touches the
 * ground.
 */
using UnityEngine;

[System.Serializable]
public class BombingAttackPlaneDmgReciver : EnemyDamageReciver
{
	public GameObject bulletHolePrefab;

	public GameObject hitGroundExplosionPrefab;

	public Transform centerOfMassTransform;
	
	private bool hitGround = false;
	
	
	public override void Start()
	{
		base.Start();
		
		// Moves the rigidbody's centre of mass to the marker, read as its local position.
		if (centerOfMassTransform != null && rigidbody != null)
			rigidbody.centerOfMass = centerOfMassTransform.localPosition;
	}
	
	
	public override void TakeDamage(int damage, Vector3 point)
	{
		base.TakeDamage(damage, point);
		if (bulletHolePrefab != null)
		{
			GameObject bulletHole = Instantiate(bulletHolePrefab) as GameObject;
			bulletHole.transform.position = point;
			bulletHole.transform.parent = transform;
		}
	}
	
	
	public void OnCollisionEnter(Collision collision)
	{		
		if (collision.collider.tag == "Player")
		{
			if (enemyManager != null)
				Debug.Log("Mid-air crash. Ask about keeping this and what not.");
			return;
		}

		// hitGround is only set when a prefab exists, so the explosion spawns at most once, at the
		// first contact point.
		if ((collision.collider.tag == "Ground") && (hitGround == false))
		{
			if (hitGroundExplosionPrefab != null)
			{
				Debug.Log("Mayday, Mayday, too late we have done down");
				GameObject bulletHole = Instantiate(hitGroundExplosionPrefab) as GameObject;
				bulletHole.transform.position = collision.contacts[0].point;
				bulletHole.transform.parent = transform;
				hitGround = true;
			}
		}
	}
}
