/*
 * Applies newTexture to a GUIScale, but only while BindingTest.SettingKey has a y of zero.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIScaleSwitchTextureBindingAction : BaseAction
{
	public GUIScale target;
	public Texture2D newTexture;

	public override void OnAction()
	{

		if (BindingTest.SettingKey.y != 0)
			return;
   
		if (target == null)
			target = gameObject.GetComponent (typeof(GUIScale)) as GUIScale;
		    
		if (target != null && newTexture != null)
			target.ApplyNewTexture (newTexture);
	}
}
