/*
 * Deselects every MobileButtonSelectedAction in the scene, including any that would have skipped
 * itself, so no button stays selected.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MobileClearButtonSelectionAction : BaseAction
{
	public override void OnAction()
	{
		ClearOtherSelected();
	}
	
	private void ClearOtherSelected()
	{
		var buttons = Object.FindObjectsOfType<MobileButtonSelectedAction>();
		for ( int i = 0; i < buttons.Length; i++ )
		{
			buttons[ i ].ClearSelection();
		}
	}
}
