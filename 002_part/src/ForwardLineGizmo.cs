/*
 * Draws a scene-view gizmo line in colour from the object's position along its forward axis for
 * disance units. The defaults are red and 10.
 */
using System;
using UnityEngine;

[Serializable]
public class ForwardLineGizmo : MonoBehaviour
{
	public Color colour;

	public float disance;

	public ForwardLineGizmo()
	{
		colour = Color.red;
		disance = 10f;
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.color = colour;
		Gizmos.DrawLine(((Component)this).transform.position, ((Component)this).transform.position + ((Component)this).transform.forward * disance);
	}
}
