/*
 * A bombing target enemy whose death tells the game manager that a bombing target was destroyed,
 * when a manager exists.
 */
using UnityEngine;

[System.Serializable]
public class BombingTargetEnemy : BaseEnemy 
{
	public override void Update ()
	{
		base.Update ();
	}
	
	public override void TakeDamage (int damage)
	{
		base.TakeDamage (damage);
		
		if(health <= 0)
		{
			DeathActions();
		}
	}
	
	public override void DeathActions()
	{
		if(deadActionsDone)return;
		
		base.DeathActions();
		if(GameManager.GetInstance() != null)
			GameManager.GetInstance().BombingTargetDestroyed();
	}
}
