/*
 * Plays the click sound and raises the linked GUIScale's ButtonClickedIfAble flag. Reset lowers
 * that flag again.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickedAction : BaseAction
{
	private bool pressed;
	public GUIScale ButtonCont;

	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);
		ButtonCont.ButtonClickedIfAble = true;
			
	}
	
	public virtual void Reset()
    {
		ButtonCont.ButtonClickedIfAble = false;
	}
			
}
