/*
 * Exposes static centre-point and sensitivity vectors; GetXYFromRotation returns the zero vector.
 */
using UnityEngine;

public class GyroForceGet : MonoBehaviour 
{	
	public static Vector3 centPoint = new Vector3 (-30, 180, 0);
	public static Vector2 sensativity = new Vector2 (0.00625f,0.025f);
	
	public static Vector2 GetXYFromRotation()
	{
		return new Vector2(0,0);
	}
}
