/*
 * Soldier enemy that runs the shared death steps and then its die animation once health reaches
 * zero.
 */
using UnityEngine;
[System.Serializable]
public class CrouchSoldierEnemy : BaseEnemy
{
	public CrouchSoldierManager soldierManager;
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
	}
	
	public override void TakeDamage(int damage)
	{
		base.TakeDamage(damage);
		if (health <= 0)
			DeathActions();
	}
	
	
	public override void DeathActions()
	{
		// Checked first because the base sets the flag.
		if (deadActionsDone == true)
			return;
		
		base.DeathActions();
		if (soldierManager != null)
			soldierManager.StartDieAnim();
	}
	
	
}
