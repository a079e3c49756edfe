/*
 * Precomputes Animator hash IDs for the soldier layer, its state paths and the Fire, StandFire,
 * Dead and Speed parameters, so other components set parameters without string lookups.
 */
using UnityEngine;
using System;
[System.Serializable]
public class SoldierAnimationHashes : MonoBehaviour {

	[HideInInspector]
	public int layerID;
	[HideInInspector]
	public int walkState;
	[HideInInspector]
	public int runState;
	[HideInInspector]
	public int deadState;
	[HideInInspector]
	public int fireState;
	[HideInInspector]
	public int standFireState;
	[HideInInspector]
	public int deadBool;
	[HideInInspector]
	public int fireBool;
	[HideInInspector]
	public int standFireBool;
	[HideInInspector]
	public int speedFloat;
	
	/// <summary>
	/// Runs in Awake so the IDs exist before Start runs. The strings must match the Animator
	/// controller's layer, state and parameter names.
	/// </summary>
	public virtual void Awake () {
		layerID = Animator.StringToHash("Soldier Layer");
		walkState = Animator.StringToHash("Soldier Layer.Walk");
		runState = Animator.StringToHash("Soldier Layer.Run");
		deadState = Animator.StringToHash("Soldier Layer.Dead");
		fireState = Animator.StringToHash("Soldier Layer.Fire");
		standFireState = Animator.StringToHash("Soldier Layer.StandShoot");
		
		fireBool = Animator.StringToHash("Fire");
		standFireBool = Animator.StringToHash("StandFire");
		deadBool = Animator.StringToHash("Dead");
		speedFloat = Animator.StringToHash("Speed");
	}
}
