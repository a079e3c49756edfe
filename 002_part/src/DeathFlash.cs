using UnityEngine;

/// <summary>
/// The red flash when the player crashes: the scripts set ObjActive to start it.
/// </summary>
[System.Serializable]
public class DeathFlash : MonoBehaviour
{
	public bool ObjActive;
}
