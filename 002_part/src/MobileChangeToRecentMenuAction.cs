/*
 * Returns to whichever of two named menus was visited more recently. It compares their positions
 * in the manager's history, where a higher index means a later visit.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileChangeToRecentMenuAction : BaseAction
{
	public string mainMenuName = string.Empty;
	public string flightSchoolMenuName = string.Empty;
	
	public MobileMenuManager menuManger;
	
	public virtual void OnEnable()
	{
		if ( menuManger == null )
		{
			menuManger = UnityEngine.Object.FindObjectOfType( typeof(MobileMenuManager)) as MobileMenuManager;
		}
	}
	
	public override void OnAction()
	{
		var mainMenuIndex = menuManger.GetIndexOfName( mainMenuName);
		var flightSchoolIndex = menuManger.GetIndexOfName( flightSchoolMenuName);
		
		if ( mainMenuIndex == -1 && flightSchoolIndex == -1 )
		{
			ChangeMenu( mainMenuName);
		}
		else if ( mainMenuIndex > flightSchoolIndex )
		{
			// For history [main, school] the main menu is 0 and flight school is 1, so flight
			// school is chosen. A name absent from the history gets -1 and loses to any present
			// one.
			ChangeMenu( mainMenuName);
		}
		else
		{
			ChangeMenu( flightSchoolMenuName);
		}
	}
	
	private void ChangeMenu( string menuName)
	{
		if ( menuName.Length > 0 && menuManger != null )
		{
			menuManger.ChangeMenu( menuName);
		}
	}
}
