/*
 * Switches one GameObject's active state on click, either flipping it or forcing it to
 * setToEnable.
 */
using System;
using UnityEngine;

[Serializable]
public class SetEnabledAction : BaseAction
{
	public GameObject target;
	public bool toggleEnabled;
	public bool setToEnable;

	public override void OnAction()
	{
		// With toggleEnabled set, an active object becomes inactive and an inactive one becomes
		// active.
		if (target != null)
			if (toggleEnabled)
				target.SetActive(!target.activeSelf);
			else
				target.SetActive(setToEnable);
		
	}
}
