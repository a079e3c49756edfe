using UnityEngine;

/// <summary>
/// Copies of a vector with one coordinate replaced, e.g. transform.position.SetPosZ(z).
/// </summary>
public static class Vector3Extensions
{
	public static Vector3 SetPosX(this Vector3 v, float value) { v.x = value; return v; }
	public static Vector3 SetPosY(this Vector3 v, float value) { v.y = value; return v; }
	public static Vector3 SetPosZ(this Vector3 v, float value) { v.z = value; return v; }
}
