/*
 * Menu handle whose start and end just defer to MobileMenuHandle.
 */
using UnityEngine;



[System.Serializable]
public class LanguageSelectionHandle : MobileMenuHandle
{
		public override void StartMenu()
		{
				base.StartMenu();	
		}
	
		public override void EndMenu()
		{
				base.EndMenu();	
		}
}
