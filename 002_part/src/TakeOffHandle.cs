/*
 * Menu handle whose start and end only defer to MobileMenuHandle.
 */
using UnityEngine;

[System.Serializable]
public class TakeOffHandle : MobileMenuHandle {
	public override void StartMenu () {
		base.StartMenu();
	}
	
	public override void EndMenu () {
		base.EndMenu ();
	}
}
