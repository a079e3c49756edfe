/*
 * Sends a press to the prompt's yes or no callback, chosen by isYesButton, when a prompt is
 * assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileYesNoCallBackAction : BaseAction
{
	public bool isYesButton;
	public MobileYesNoCallBack callBackManager;
	
	public override void OnAction()
	{
		if ( callBackManager != null )
		{
			if ( isYesButton )
			{
				callBackManager.CallYesCallBack();
			}
			else
			{
				callBackManager.CallNoCallBack();
			}
		}
	}
}
