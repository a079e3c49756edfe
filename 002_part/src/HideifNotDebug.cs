/*
 * Destroys its whole GameObject at start unless GlobalVars.DebugMode is true.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HideifNotDebug : MonoBehaviour
{	
	virtual public void Start ()
	{
		
		if(GlobalVars.DebugMode==false)
		Destroy(this.gameObject);
		
	
	}
	
	virtual public void Update ()
	{
		
	}
}
