/*
 * Sets whether the special missions run by calling ZenraviaScenes' static PlayExtraMissions or
 * SkipExtraMissions.
 */
using System;
using UnityEngine;

[Serializable]
public class ExtraMissions : BaseAction
{

	public ZenraviaScenes MenuTarg;
	[Serializable]
	public enum PlayExtraMissions
	{
		Yes,
		No
	}
	public PlayExtraMissions ExtraMissionState;
	public override void OnAction()
	{
		print("DOWN");
		// The flag is reset to false before either choice, so it starts the same way for both
		// answers.
		ZenraviaScenes.SkipSpecialMissions = false;
		if (ExtraMissionState == PlayExtraMissions.Yes)
			ZenraviaScenes.PlayExtraMissions();
		if (ExtraMissionState == PlayExtraMissions.No)
			ZenraviaScenes.SkipExtraMissions();
	
	}
}
