/*
 * Draws a filled gizmo sphere of the chosen colour and radius at the object's position.
 */
using UnityEngine;
using System;

[Serializable]
public class SphereGizmo : MonoBehaviour {
	
	public Color colour = Color.red;
	public float radius = 1;

	public virtual void OnDrawGizmos(){
	    Gizmos.color = colour;
	    Gizmos.DrawSphere(transform.position, radius);
	}
}
