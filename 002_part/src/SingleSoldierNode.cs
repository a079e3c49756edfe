using UnityEngine;

/// <summary>
/// One node of a soldier or plane path, a child of the path's owner. The owner numbers the nodes
/// by pathIndex and points each at the next node's position.
/// </summary>
[System.Serializable]
public class SingleSoldierNode : MonoBehaviour {

	public int pathIndex = 0;
	public Vector3 nextPoint = new Vector3();
	/// <summary>
	/// A soldier stops and shoots on reaching a fire node.
	/// </summary>
	public bool fireNode = true;
}
