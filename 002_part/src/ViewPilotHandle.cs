/*
 * Opens the pilot view by resetting its scroller to the 1.0 position and having the stats and
 * medal components fill themselves from the selected player; each step is skipped if its reference
 * is unassigned.
 */
using System;
using UnityEngine;

[Serializable]
public class ViewPilotHandle : MobileMenuHandle
{
	public ScrollerActionCaller viewScoller;

	public MobileViewPilotMissionInfo statsViewManager;

	public MobileViewPilotMedalSetUp medalManager;

	public override void StartMenu()
	{
		base.StartMenu();
		if ((UnityEngine.Object)viewScoller != (UnityEngine.Object)null)
		{
			viewScoller.SetScrollPositionFromPercent(1f, true);
		}
		if ((UnityEngine.Object)statsViewManager != (UnityEngine.Object)null)
		{
			statsViewManager.SetUpData();
		}
		if ((UnityEngine.Object)medalManager != (UnityEngine.Object)null)
		{
			medalManager.SetUpData();
		}
	}

	public override void EndMenu()
	{
		base.EndMenu();
	}
}
