/*
An unused script for holding the fobbable physics colliders...
Reason: Convoilor (sp?) isnt 'kinematic' it doesnt have the actual component so it doesnt provide 'on collision' for us to talk back to, nor 'on trigger' (possibility is to use a sphere? with 'innerradius collider?)
but the structure is there so out this goes anyway, no biggie, actually there might be problems if the collider in the car didnt work.. 
fork it anyway, its just a future prediction thing put into code.
*/
using System;
using UnityEngine;

[System.Serializable]
public class ColliderScript  : MonoBehaviour  {
/// <summary>
/// Set once on first contact with an object tagged "Ground" and never cleared.
/// </summary>
public bool HitGround;

public virtual void  OnCollisionEnter ( Collision collision  ){
        // Needs a Rigidbody on one side for OnCollisionEnter to fire.
        if(collision.gameObject.tag == "Ground") HitGround = true;
}
}
