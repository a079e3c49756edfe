/*
 * Train car enemy whose death, added to BaseEnemy's handling, spawns each named effect at two
 * attachment points, marks its live/dead switch dead, tells the train's mover it was destroyed and
 * turns off its smoke. TakeDamage starts this sequence once health reaches zero or below.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StrafeTrainEnemy : BaseEnemy
{
    public string[] deathParticleNames;
    public GameObject[] deathPrefabs;
    public Transform deathAttachmentPointA;
    public Transform deathAttachmentPointB;
    
    public BaseStrafeTrainMovement trainMover;
    public EnemyLiveDeadSwitch liveDeathSwitch;
    public StrafeStopSmoke smokeController;

    public StrafeTrainEnemy() {
        // Default effect names; each one is spawned at both attachment points.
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
        // Once deadActionsDone is set, repeat calls from later hits do nothing.
        if(this.deadActionsDone ) return;

        base.DeathActions();

        for(int i = 0; i < this.deathParticleNames.Length; ++i)
        {
            GameObject particle;

            //set particle death A
            if(this.deathAttachmentPointA != null)
            {
                particle = ParticleManager.RequestPartical(this.deathParticleNames[i], this.deathAttachmentPointA.position, this.deathAttachmentPointA.rotation);

                // Parented to the attachment point so the effect travels with the moving car.
                if(particle != null)
                    particle.transform.parent = this.deathAttachmentPointA;
            }

            //set particle death B 
            if(this.deathAttachmentPointB != null)
            {
                particle = ParticleManager.RequestPartical(this.deathParticleNames[i], this.deathAttachmentPointB.position, this.deathAttachmentPointB.rotation);

                if(particle != null)
                    particle.transform.parent = this.deathAttachmentPointB;
            }
        }

        //stop physics from killing gun while it is dieing
        if( this.liveDeathSwitch != null )
            liveDeathSwitch.alive = false;

        if( this.trainMover != null )
        {
            // Lets the mover react; the engine's override, for example, stops passing steps down
            // the chain.
            this.trainMover.OnDestroyedAction();
        }

        if( this.smokeController != null ){
            this.smokeController.smokeEnabled = false;
        }
    }
}
