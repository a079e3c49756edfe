/*
 * Road truck enemy whose death spawns each named effect at one attachment point, jams the player's
 * gun when the truck is a medic type and marks its live/dead switch dead. TakeDamage starts this
 * sequence once health reaches zero or below.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StrafeTruckEnemy : BaseEnemy
{
    public string[] deathParticleNames;
    public GameObject[] deathPrefabs;
    public Transform deathAttachmentPoint;

    public EnemyLiveDeadSwitch liveDeathSwitch;

    public StrafeTruckEnemy() {
        this.deathParticleNames = new string[]{"Truck Fire", "Truck Exploasion"};
    }

    public override void Start()
    {
        base.Start();
    }


    public override void Update()
    {
        base.Update();
    }

    public override void TakeDamage( int damage )
    {
        base.TakeDamage(damage);

        if(this.health <= 0)
        {
            DeathActions();
        }
    }

    public override void DeathActions()
    {
        // Keeps later hits from repeating the effects or the gun jam.
        if(this.deadActionsDone) return;

        base.DeathActions();

        for(int i = 0; i < this.deathParticleNames.Length; ++i)
        {
            //set particle death
            if(this.deathAttachmentPoint != null)
            {
                GameObject particle = ParticleManager.RequestPartical(this.deathParticleNames[i], this.deathAttachmentPoint.position, this.deathAttachmentPoint.rotation);

                if(particle != null)
                    particle.transform.parent = this.deathAttachmentPoint;
            }
        }

        if( this.strafeEnemyType == EnemyTypes.TRUCK_MEDIC )
        {
            Debug.Log("Gun jammed");
		    // Finds the player's gun by a scene search at the moment of death.
		    StrafeGunControl gunControl = FindObjectOfType(typeof(StrafeGunControl)) as StrafeGunControl; 
            gunControl.SetGunJam(2);
        }

        //stop physics from killing gun while it is dieing
        if( this.liveDeathSwitch != null )
            liveDeathSwitch.SetAlive(false);
    }
}
