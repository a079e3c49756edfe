/*
 * Applies the same activate, deactivate or flip rule to each GameObject in the target array.
 */
using System;
using UnityEngine;

[Serializable]
public class SetMultipleEnabledAction : BaseAction
{
	public GameObject[] target;
	public bool toggleEnabled;
	public bool setToEnable;

	public override void OnAction()
	{
		// Null entries are skipped. When flipping, each object flips on its own, so mixed active
		// states stay mixed.
		for (int i = 0; i < target.Length; i++)
			if (target[i] != null)
				if (toggleEnabled)
					target[i].SetActive(!target[i].activeSelf);
				else
					target[i].SetActive(setToEnable);
				
	}
}
