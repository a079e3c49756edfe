using UnityEngine;

/// <summary>
/// The wrapped 3D overlay text of a dogfight; ActiveAtm is true while the overlay is showing.
/// </summary>
[System.Serializable]
public class Textwrap3DObj : MonoBehaviour
{
	public bool ActiveAtm;
}
