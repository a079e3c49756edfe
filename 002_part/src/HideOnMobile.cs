/*
 * Destroys its whole GameObject at start on any build device other than PC.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HideOnMobile : MonoBehaviour
{	
	virtual public void Start ()
	{
		
		if(GlobalVars.BuildDevice()!=buildDevices.PC)
		Destroy(this.gameObject);
	
	}
	
	virtual public void Update ()
	{
		
	}
}
