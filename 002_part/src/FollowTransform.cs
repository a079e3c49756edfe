/*
 * Copies another transform's world position, local scale and world rotation onto this object, each
 * one optional. The copy happens at Start and again in every LateUpdate.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform transformToFollow;

	public bool followPosition;

	public bool followLocalScale;

	public bool followRotation;

	/// <summary>
	/// This object's transform, cached on first use by UpdateFollow.
	/// </summary>
	private Transform thisTrans;

	public FollowTransform()
	{
		followPosition = true;
		followLocalScale = true;
		followRotation = true;
	}

	public virtual void Start()
	{
		UpdateFollow();
	}

	/// <summary>
	/// LateUpdate runs after all Update calls, so the copy picks up moves that the followed object
	/// made in the same frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		UpdateFollow();
	}

	private void UpdateFollow()
	{
		if (thisTrans == null)
		{
			thisTrans = ((Component)this).transform;
		}
		if (!(thisTrans == null) && !(transformToFollow == null))
		{
			if (followPosition && thisTrans.position != transformToFollow.position)
			{
				thisTrans.position = transformToFollow.position;
			}
			if (followLocalScale && thisTrans.localScale != transformToFollow.localScale)
			{
				thisTrans.localScale = transformToFollow.localScale;
			}
			if (followRotation)
			{
				// Rotation is assigned every frame, while position and scale are assigned only
				// when they differ.
				thisTrans.rotation = transformToFollow.rotation;
			}
		}
	}
}
