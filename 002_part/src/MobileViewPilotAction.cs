/*
 * BaseAction subtype; its OnAction override contains no statements.
 */
using UnityEngine;

[System.Serializable]
public class MobileViewPilotAction : BaseAction
{
		public override void OnAction()
		{

		}
}
