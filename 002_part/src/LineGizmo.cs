/*
 * Draws a coloured editor gizmo line from this object to nextPoint, if assigned.
 */
using UnityEngine;

[System.Serializable]
public class LineGizmo : MonoBehaviour
{
	public Color colour = Color.red;
	public Transform nextPoint;
	
	public virtual void OnDrawGizmos()
	{
		if(nextPoint != null)
		{
			Gizmos.color = colour;
			Gizmos.DrawLine(transform.position, nextPoint.transform.position);
		}
	}
}
