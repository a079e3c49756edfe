/*
 * Passes the OK-or-back flag to the Top10Pilots menu when pressed.
 */
using UnityEngine;

[System.Serializable]
public class top10Button : BaseAction {

	public bool OkNotBack;
	public Top10Pilots menu;

	public top10Button () {
	}

	public override void OnAction()
	{
		menu.Top10ButtonDown( OkNotBack);
	}

}
