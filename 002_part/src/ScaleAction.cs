/*
 * Scales a transform by targetScale relative to the scale it had when enabled, and restores that
 * scale when switched off.
 */
using System;
using UnityEngine;

[Serializable]
public class ScaleAction : BaseAction
{
	/// <summary>
	/// Falls back to this object's own transform when left empty.
	/// </summary>
	public Transform target;
	public Vector3 targetScale = new Vector3(1,1,1);
	private Vector3 originalScale;

	public virtual void OnEnable()
	{
		GetThisTransform();
		// The baseline is captured on every enable, so scaling always starts from the scale
		// present at that moment.
		GetOriginalScale();
	}
	
	public override void OnAction()
	{
		GetThisTransform();
		// Each axis is original times target. For example, an original of (2,2,2) with a
		// targetScale of (1.5,1,1) gives (3,2,2), and that result does not build on earlier
		// clicks.
		if (currentlyOn)
		{
			if (target != null)
			{
				target.transform.localScale = new Vector3(originalScale.x * targetScale.x, target.transform.localScale.y, target.transform.localScale.z);
				target.transform.localScale = new Vector3(target.transform.localScale.x, originalScale.y * targetScale.y, target.transform.localScale.z);
				target.transform.localScale = new Vector3(target.transform.localScale.x, target.transform.localScale.y, originalScale.z * targetScale.z);
			}
		}
		else
		{
			if (target != null)
				target.transform.localScale = originalScale;
		}
	}

	private void GetOriginalScale()
	{
		if (target != null)
			originalScale = target.transform.localScale;
	}

	private void GetThisTransform()
	{
		if (target == null)
			target = transform;
	}
}
