/*
 * Draws EditorData's snap lines as scene gizmos when showSnapLines is on: X lines in blue and Z
 * lines in red, each set only when its snap flag is on.
 */
using UnityEngine;

public class GizmoDrawer : MonoBehaviour {

	public void OnDrawGizmos() {
		if (!EditorData.showSnapLines) {
			return;
		}

		Gizmos.color = Color.blue;
		if (EditorData.snapX) {
			foreach (EditorData.Line l in EditorData.xLineList) {
				Gizmos.DrawLine(l.start, l.end);
			}
		}

		Gizmos.color = Color.red;
		if (EditorData.snapZ) {
			foreach (EditorData.Line l in EditorData.zLineList) {
				Gizmos.DrawLine(l.start, l.end);
			}
		}
	}
}
