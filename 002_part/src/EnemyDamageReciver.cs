/*
 * Collider-side link that forwards damage to the BaseEnemy on its own object or nearest ancestor,
 * so hits on child colliders damage the parent enemy.
 */
using UnityEngine;

[System.Serializable]
public class EnemyDamageReciver : MonoBehaviour 
{

	public BaseEnemy enemyManager;
	public Collider thisCollider;
	
	public bool takesSplashDamage = false;
	
	
	public virtual void Start()
	{	
		if (thisCollider == null)
			thisCollider = GetComponent(typeof(Collider)) as Collider;
	
		if (enemyManager == null)
			GetManager(gameObject);
	}
	
	
	BaseEnemy GetManager(GameObject obj)
	{
		if (obj != null)
		{
			enemyManager = obj.GetComponent(typeof(BaseEnemy)) as BaseEnemy;

			if (enemyManager == null)
			{
				// Walks up one parent per call, assigning enemyManager at each level until a
				// BaseEnemy is found or the root is reached.
				if (obj.transform.parent != null)
					GetManager(obj.transform.parent.gameObject);
				else
					return null;
			}
		}
		
		return null;
	}
	
	
	public virtual void TakeDamage(int damage)
	{
		if (enemyManager != null)
			enemyManager.TakeDamage(damage);
		else
			Debug.Log(name + " has no Enemy Manager so can pass on the damage");
	}
	
	public virtual void TakeDamage(int damage, Vector3 point)
	{
		TakeDamage(damage);
	}
}
