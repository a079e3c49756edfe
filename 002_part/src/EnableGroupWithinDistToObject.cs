/*
 * Switches a group of child objects on and off by how close each one is to a target. At Start it
 * records every direct child of this transform together with its world position. Each frame it
 * activates the children recorded within enableWithin of targetObject and deactivates the rest.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ObjectLocationTransformPair
{
	/// <summary>
	/// The child object that is switched on and off.
	/// </summary>
	public GameObject obj;

	/// <summary>
	/// The child's world position as recorded at Start. The distance test uses this value, not the
	/// child's live position.
	/// </summary>
	public Vector3 location;
}

[Serializable]
public class EnableGroupWithinDistToObject : MonoBehaviour
{
	public Transform targetObject;

	public float enableWithin;

	public List<ObjectLocationTransformPair> objectToEnable;

	public EnableGroupWithinDistToObject()
	{
		// The default radius is 400 world units.
		enableWithin = 400f;
		objectToEnable = new List<ObjectLocationTransformPair>();
	}

	public virtual void Start()
	{
		// This takes a snapshot: children added after Start are not tracked. Entries are appended
		// to whatever the list already holds.
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(((Component)this).transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				// The UnityScript runtime coerces each child to Transform when the enumerator
				// yields it as a plain object.
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform val = (Transform)current;
			ObjectLocationTransformPair objectLocationTransformPair = new ObjectLocationTransformPair();
			objectLocationTransformPair.obj = ((Component)val).gameObject;
			UnityRuntimeServices.Update(enumerator, val);
			objectLocationTransformPair.location = val.position;
			UnityRuntimeServices.Update(enumerator, val);
			objectToEnable.Add(objectLocationTransformPair);
		}
	}

	public virtual void Update()
	{
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(objectToEnable);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is ObjectLocationTransformPair))
			{
				current = RuntimeServices.Coerce(current, typeof(ObjectLocationTransformPair));
			}
			ObjectLocationTransformPair objectLocationTransformPair = (ObjectLocationTransformPair)current;
			// The comparison is strict, so at the default radius a child exactly 400 units away is
			// deactivated. Deactivated children stay in the list, so they can be enabled again
			// later. targetObject must be assigned, because its position is read every frame.
			objectLocationTransformPair.obj.SetActive(Vector3.Distance(targetObject.position, objectLocationTransformPair.location) < enableWithin);
			UnityRuntimeServices.Update(enumerator, objectLocationTransformPair);
		}
	}
}
