using UnityEngine;
 
[System.Serializable]
///<summary>
///Bombing AAGun Enemy
///This Enemy type is used within the bombing scene to manage the AA Guns which will be firing at the 
///user when they enter there fireing area.
///</summary>
public class BombingAAGunEnemy : BaseEnemy
{	
	public GameObject[] deathPrefabs = new GameObject[0];
	public Transform deathAttachmentPoint;
	public EnemyLiveDeadSwitch liveDeathSwitch;
	
	public override void  TakeDamage (int damage){
		base.TakeDamage(damage);
		if(health <= 0){
			DeathActions();
		}
	}

	/// <summary>
	/// The deadActionsDone guard keeps the death prefabs and the switch from firing twice when more
	/// damage arrives after death.
	/// </summary>
	public override void  DeathActions (){
		if(deadActionsDone){
			return;
		}
		base.DeathActions();
		// Each prefab is parented to the attachment point so effects follow it; a missing point
		// spawns nothing.
		for (int i = 0; i < deathPrefabs.Length; i++) {
			if(deathAttachmentPoint != null){
				if(deathPrefabs[i] != null){
					GameObject deathPrefab = (GameObject)Instantiate(deathPrefabs[i], deathAttachmentPoint.position, deathAttachmentPoint.rotation);
					deathPrefab.transform.parent = deathAttachmentPoint;
				}
			}
		}
		if(liveDeathSwitch != null){
			liveDeathSwitch.SetAlive(false);
		}
	}
}
