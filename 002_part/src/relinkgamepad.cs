/*
 * Calls BindingTest.LinkGamepad once when the object starts; nothing runs per frame.
 */
using UnityEngine;
using System;

[Serializable]
public class relinkgamepad : MonoBehaviour
{

	public relinkgamepad ()
	{
	}

	public virtual void Start ()
	{
		BindingTest.LinkGamepad();
	}

	public virtual void Update ()
	{
	}

	public virtual void Main ()
	{
	}

}
