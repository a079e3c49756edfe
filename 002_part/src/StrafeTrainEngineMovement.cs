/*
 * Each unpaused frame, the engine turns its velocity into a per-frame step and hands it to the
 * next linked mover, until it is destroyed.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StrafeTrainEngineMovement : BaseStrafeTrainMovement
{
    public Vector3 velocity;
    public bool updateMovement;

    public StrafeTrainEngineMovement()
    {
        this.velocity = new Vector3(0f,0f,0f);
        this.updateMovement = true;
    }

    public override void Update()
    {
        base.Update();

        if ( GameManager.GetInstance() != null && this.updateMovement )
        {
            if( GameManager.GetInstance().GetIntroExcludedsPaused() ) return;

            // For example, velocity (0,0,10) at a 0.02 s frame gives a step of (0,0,0.2).
            Vector3 stepMovement = this.velocity * Time.deltaTime;

            if( this.next != null )
            {
                this.next.UpdateMovement(stepMovement);
            }
        }
    }

    public override void OnDestroyedAction()
    {
        base.OnDestroyedAction();

        // Cleared on destruction, so no further steps are passed on.
        updateMovement = false;
    }
}
