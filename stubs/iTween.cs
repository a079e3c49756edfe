// Stand-in for the parts of the iTween plugin the game uses: iTween.PointOnPath and the
// iTweenPath component, whose named paths iTweenPath.GetPath hands out. Points along a path are
// computed for real, on a Catmull-Rom curve through the path's points.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	/// <summary>
	/// The point at fraction t (clamped to 0..1) of a smooth curve through every point of path:
	/// t 0 is the first point and t 1 the last, and each span between neighbours takes an equal
	/// share of t.
	/// </summary>
	public static Vector3 PointOnPath(Vector3[] path, float t)
	{
		if (path.Length == 1) return path[0];
		int spans = path.Length - 1;
		t = Mathf.Clamp01(t);
		int i = Math.Min((int)(t * spans), spans - 1);
		float u = t * spans - i;
		// The ends are extended by mirroring their neighbours, so the curve starts and ends on
		// the first and last points.
		Vector3 p0 = i > 0 ? path[i - 1] : 2f * path[0] - path[1];
		Vector3 p1 = path[i];
		Vector3 p2 = path[i + 1];
		Vector3 p3 = i + 2 <= spans ? path[i + 2] : 2f * path[spans] - path[spans - 1];
		return 0.5f * ((-p0 + 3f * p1 - 3f * p2 + p3) * (u * u * u)
			+ (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
			+ (-p0 + p2) * u
			+ 2f * p1);
	}
}

/// <summary>A named path of points laid out in a scene; it can be found by name while enabled.</summary>
public class iTweenPath : MonoBehaviour
{
	// Enabled paths, matched by name when asked for, so a name set after OnEnable still counts.
	static readonly List<iTweenPath> enabledPaths = new List<iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { enabledPaths.Add(this); }

	void OnDisable() { enabledPaths.RemoveAll(p => ReferenceEquals(p, this)); }

	/// <summary>The nodes of the last enabled path of that name, or null when there is none.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath found = enabledPaths.FindLast(p => p.pathName == requestedName);
		return (object)found != null ? found.nodes.ToArray() : null;
	}
}
