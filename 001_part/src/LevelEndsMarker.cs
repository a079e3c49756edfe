/*
 * Tags an object as a level start point or end point.
 */
using UnityEngine;

public class LevelEndsMarker : MonoBehaviour {

	public enum LevelPoint {
		START,
		END,
	}

	public LevelPoint end = LevelPoint.END;
}
