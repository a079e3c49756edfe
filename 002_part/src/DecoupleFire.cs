/*
 * Unparents this object on start so it no longer follows its former parent.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DeCoupleFire : MonoBehaviour
{
	public virtual void Start()
	{
		gameObject.transform.parent = null;
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
