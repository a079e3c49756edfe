/*
 * Releases the held bomb once: unconstrains and spins its rigidbody, detaches it, clears the
 * reference.
 */
using UnityEngine;

[System.Serializable]
public class DropBombAction : BaseAction
{
	public Rigidbody bomb;
	
	public override void  OnAction ()
	{
		if(bomb != null){
			bomb.constraints = RigidbodyConstraints.None;
			bomb.angularVelocity = new Vector3(2,0,0);
			bomb.gameObject.transform.parent = null;
			bomb = null;
		}
	}
}
