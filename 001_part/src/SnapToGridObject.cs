using UnityEngine;

/// <summary>
/// Layout object snapped to the level grid; only its scale axis is kept in the level data.
/// </summary>
[System.Serializable]
public class SnapToGridObject : MonoBehaviour
{
	public enum ScaleDirection { X, Y, Z }
}
