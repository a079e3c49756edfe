/*
 * Evaluates a Bézier curve of any order with de Casteljau's method. Each recursive pass
 * interpolates between neighbouring control points at t, which leaves one point fewer. When two
 * points remain, the method returns the point at t on that last segment, together with the
 * segment's two ends, which give the curve's direction there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct CasteljauPoint
{
	public Vector3 point;

	public Vector3 lineP1;

	public Vector3 lineP2;
}

[Serializable]
public class BezierCurve : MonoBehaviour
{
	public static CasteljauPoint CasteljauBezier(List<Vector3> points, float t)
	{
		CasteljauPoint result;
		// With zero or one control point, the point and both ends are all the zero vector.
		if (points.Count < 2)
		{
			CasteljauPoint casteljauPoint = default(CasteljauPoint);
			Vector3 point = default(Vector3);
			casteljauPoint.point = point;
			Vector3 lineP = default(Vector3);
			casteljauPoint.lineP1 = lineP;
			Vector3 lineP2 = default(Vector3);
			casteljauPoint.lineP2 = lineP2;
			result = casteljauPoint;
		}
		else if (points.Count == 2)
		{
			CasteljauPoint casteljauPoint2 = default(CasteljauPoint);
			casteljauPoint2.point = LinearInterpolate(points[0], points[1], t);
			casteljauPoint2.lineP1 = points[0];
			casteljauPoint2.lineP2 = points[1];
			result = casteljauPoint2;
		}
		else
		{
			List<Vector3> list = new List<Vector3>();
			// Example: for points (0,0,0), (2,0,0), (2,2,0) at t = 0.5, this pass gives (1,0,0)
			// and (2,1,0). The next call returns point (1.5,0.5,0) with ends (1,0,0) and (2,1,0).
			// The caller's list is not changed, because each level builds a new list.
			for (int i = 1; i < points.Count; i++)
			{
				list.Add(LinearInterpolate(points[i - 1], points[i], t));
			}
			result = CasteljauBezier(list, t);
		}
		return result;
	}

	private static Vector3 LinearInterpolate(Vector3 p1, Vector3 p2, float t)
	{
		Vector3 result = default(Vector3);
		// t is not clamped, so values outside 0..1 extrapolate along the line.
		result.x = p1.x + (p2.x - p1.x) * t;
		result.y = p1.y + (p2.y - p1.y) * t;
		result.z = p1.z + (p2.z - p1.z) * t;
		return result;
	}
}
