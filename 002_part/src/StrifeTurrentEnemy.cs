/*
 * A turret enemy that, when it dies, spawns the named death particles at an attachment point and
 * sets its live/dead switch to dead.
 */
using UnityEngine;

[System.Serializable]
public class StrifeTurrentEnemy : BaseEnemy {
		
	public string[] deathParticleNames = {"Truck Fire", "Truck Exploasion"};
	public GameObject[] deathPrefabs;
	public Transform deathAttachmentPoint;
	
	public EnemyLiveDeadSwitch liveDeathSwitch;
	
	private bool deathPlayed = false;
	// Use this for initialization
	public override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
	
	}
	
	public override void TakeDamage(int damage)
	{
			base.TakeDamage(damage);
			// Health at zero or below triggers DeathActions, which returns early once the base
			// class's deadActionsDone flag is set.
			if(health <=0)
			{
				DeathActions();
			}
		}
	
	public override void DeathActions()
	{
		if(deadActionsDone) return;
		base.DeathActions();
		for(int count =0; count< deathParticleNames.Length; count++)
		{
			// Without an attachment point, no death particles spawn. Parenting the particles makes
			// them follow the turret.
			if(deathAttachmentPoint != null)
			{
				GameObject newDeath = ParticleManager.RequestPartical(deathParticleNames[count], deathAttachmentPoint.position, deathAttachmentPoint.rotation);
				if(newDeath != null)
					newDeath.transform.parent = deathAttachmentPoint;
			}
		}
		
		if(liveDeathSwitch != null)
		{
			liveDeathSwitch.SetAlive(false);
		}
		deathPlayed = true;
	}
	
}
