using UnityEngine;
using System;

[Serializable]
/// <summary>
/// Custom touch.
/// contains all the data from touch and raw pc input to be used for the input recivers consistently
/// </summary>
public class CustomTouch
{
	public Vector2 deltaTouch;
	public float deltaTime;
	public int touchID;
	public TouchPhase touchPhase;
	public Vector2 position;
	public int tapCount;

	/// <summary>
	/// Flag to denote if this touch should be used to communicaton with the input recivers.
	/// has it updated 
	/// </summary>
	public bool update;
	
	/// <summary>
	/// Marks that a held mouse button has already gone through one stationary frame.
	/// </summary>
	public bool stationaryUpdate;
	
	public CustomTouch ()
	{
		this.deltaTouch = new Vector2 (0, 0);
		// -1 means no ID assigned, matching no mouse button or finger.
		this.touchID = -1;
		this.touchPhase = TouchPhase.Began;
		this.position = new Vector2 (0, 0);
	}
}
