/*
 * Copies this action's currentlyOn value into the linked GUIScale's ButtonDownIfAble.
 */
using System;
using UnityEngine;

[Serializable]
public class PicAction : BaseAction
{
	private bool pressed;

	public GUIScale ButtonCont;

	public override void OnAction()
	{
		if (ButtonCont != null)
			ButtonCont.ButtonDownIfAble = currentlyOn;
	}
}
