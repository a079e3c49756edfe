/*
 * In edit and play mode, keeps negPos at this object's local position plus negAjust whenever this
 * object moves.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoMovePosNegPoints : MonoBehaviour {

	public Transform negPos;
	Vector3 lastPos = new Vector3();
	public Vector3 negAjust = new Vector3(-10.0f, 0.0f, -10.0f);

	void Start() {
	}
	
	void Update() {
		if ((negPos != null) && (lastPos != transform.localPosition)) {
			negPos.localPosition = transform.localPosition + negAjust;
			lastPos = transform.localPosition;
		}
	}
}
