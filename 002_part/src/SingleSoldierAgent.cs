/*
 * Holds a GroundTargetReticle reference; its Start and Update do nothing.
 */
using UnityEngine;
using System;
[System.Serializable]
public class SingleSoldierAgent : MonoBehaviour {

	public GroundTargetReticle reticle;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
}
