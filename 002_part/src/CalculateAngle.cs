/*
 * Finds the angle at origin between the directions towards two points, using the arccosine of the
 * dot product of the unit vectors, in radians or degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class CalculateAngle : MonoBehaviour
{
	public static float CalclulateAngleRad(Vector3 origin, Vector3 point1, Vector3 point2)
	{
		Vector3 val = origin;
		Vector3 val2 = point1;
		Vector3 val3 = point2;
		Vector3 val4 = val3 - val;
		Vector3 val5 = val2 - val;
		Vector3 normalized = val4.normalized;
		Vector3 normalized2 = val5.normalized;
		// The clamp keeps rounding from pushing the dot product past ±1, where Acos would return
		// NaN. If a point equals origin, its normalized vector is zero, so the result is π/2.
		float num = Mathf.Clamp(Vector3.Dot(normalized, normalized2), -1f, 1f);
		return Mathf.Acos(num);
	}

	public static float CalclulateAngleDeg(Vector3 origin, Vector3 point1, Vector3 point2)
	{
		float num = CalclulateAngleRad(origin, point1, point2);
		// 57.29578 is 180/π, the number of degrees per radian.
		num = 57.29578f * num;
		return num;
	}
}
