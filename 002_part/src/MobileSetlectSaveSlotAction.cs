/*
 * Asks its save slot item to load that slot, and does nothing when none is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileSetlectSaveSlotAction : BaseAction
{
	public SaveSlotItem thisSlotItem;
	
	public override void OnAction()
	{
		if ( thisSlotItem != null )
		{
			thisSlotItem.LoadSlot();
		}
	}
}
