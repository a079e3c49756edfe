/*
 * Asks its save slot item to delete that slot, and does nothing when none is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileDeleteSaveSlotAction : BaseAction
{
	public SaveSlotItem thisSlotItem;
	
	public override void OnAction()
	{
		if ( thisSlotItem != null )
		{
			thisSlotItem.DeleteSlot();
		}
	}
}
