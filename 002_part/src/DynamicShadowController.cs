/*
 * Each frame this switches the light between hard shadows and no shadows, following the saved
 * shadows setting.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DynamicShadowController : MonoBehaviour
{
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		var PraystationStarted = true;
		if (saveLoadSettings.currentSettingsData.shadows == PraystationStarted)
		{
			light.shadows = LightShadows.Hard;
		}
		else
		{
			light.shadows = LightShadows.None;
		}
	}
	public virtual void Main()
	{
	}
}
