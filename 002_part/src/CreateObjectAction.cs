/*
 * Instantiates the assigned prefab and applies the inspector-set local position, rotation and
 * scale to the copy.
 */
using System;
using UnityEngine;

[Serializable]
public class CreateObjectAction : BaseAction
{
	/// <summary>
	/// No object is created when this is null.
	/// </summary>
	public GameObject  @object;
	public Vector3  localPosition = new Vector3(0,0,0);
	public Vector3  localRotation = new Vector3(0,0,0);
	public Vector3  localScale = new Vector3(0,0,0);
	public Transform  parent;

	public override void OnAction()
	{
		if (@object != null)
		{
			GameObject newGameobject = Instantiate(@object) as GameObject;
			if (newGameobject != null)
			{
				// The parent is set before the local values so that they are applied relative to
				// it.
				if (parent != null)
					newGameobject.transform.parent = parent;

				newGameobject.transform.localPosition = localPosition;
				// Defaults to (0,0,0), which gives a zero-size object unless the inspector sets
				// it.
				newGameobject.transform.localScale = localScale;
				newGameobject.transform.localEulerAngles = localRotation;
			}
		}
	}
}
