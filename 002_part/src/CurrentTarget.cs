using System;
using UnityEngine;

// N.B. this is used in a bunch of diff places
// it's used by logic, ai and client interface

[Serializable]
public class CurrentTarget 
{
	public string targetName = "";
	public Transform locationTransform;
	public DestructableObject objectScript;
}
