/*
 * Common base for the clickable menu actions, whose subclasses override OnAction.
 */
using System;
using UnityEngine;

[Serializable]
public class BaseAction : MonoBehaviour
{

	public bool currentlyOn;
	public bool cancelled;
	
	/// <summary>
	/// Only logs a warning, so every subclass must override this.
	/// </summary>
	public virtual void OnAction()
	{
		Debug.Log("DONT CALL THIS BASE ACTION!!!");
	}

}
