using UnityEngine;

using System;

/// <summary>
/// Adds where the touch started and where it is now relative to a receiver's collider.
/// </summary>
[Serializable]
public class CustomReciverTouch : CustomTouch
{
	/// <summary>
	/// has the touch started on the collider
	/// </summary>
	public bool touchStartOnCollider;
	
	/// <summary>
	/// is the current touch on the collider
	/// </summary>
	public bool currentlyOnCollider;
}
