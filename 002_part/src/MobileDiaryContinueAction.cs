/*
 * Calls the diary menu's continue handler, and only when a diary menu is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileDiaryContinueAction : BaseAction
{
	public DiaryMenuHandle diaryMenu;
	
	public override void OnAction()
	{
		if ( diaryMenu != null )
		{
			diaryMenu.DiaryContinue();
		}
	}
}
