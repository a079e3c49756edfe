/*
 * Restarts the credits sequence each time this menu opens.
 */
using UnityEngine;
using System;

[Serializable]
public class CreditsHandle : MobileMenuHandle {
	public CreditsFadeIn creditsManager;
	public CreditsHandle() {
	}
	
	public override void StartMenu() {
		base.StartMenu();
		creditsManager.ResetCredits();
	}
	
	public override void EndMenu() {
		base.EndMenu();
	}
}
