/*
 * Marks a lane location with a blue sphere gizmo and, when destroyed, passes its GameObject to
 * removeCallBack if one is assigned.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LaneLocationMarker : MonoBehaviour {

	public BasicDelegates.BlankDelegate changeCallBack;
	public BasicDelegates.GameObjectDelegate removeCallBack;

	void Start() {
	}

	void Update() {
	}

	void OnDestroy() {
		if (removeCallBack != null) {
			removeCallBack.Invoke(gameObject);
		}
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(transform.position, 0.5f);
	}
}
