/*
 * Answers the revert-save prompt by calling RevertSave for Load or DontRevert for Continue on the
 * assigned ReProMandScript.
 */
using UnityEngine;
using System;

[Serializable]
public class RevertButtons : BaseAction
{
	[Serializable]
	public enum ButtonTypes
	{
		Load,
		Continue
	}
	public ReProMandScript RevertSaveScript;
	public ButtonTypes ButtonType;
	public override void OnAction()
	{
		if (ButtonType == ButtonTypes.Load)
			RevertSaveScript.RevertSave();
		if (ButtonType == ButtonTypes.Continue)
			RevertSaveScript.DontRevert();
		
		
	}
}
