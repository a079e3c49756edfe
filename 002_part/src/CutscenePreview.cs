/*
 * A component whose Start and Update hooks run no code.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CutscenePreview : MonoBehaviour
{
	
	virtual public void Start ()
	{
		
	}
	
	virtual public void Update ()
	{
		
	}
}
