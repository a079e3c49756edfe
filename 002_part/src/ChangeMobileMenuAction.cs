/*
 * Switches the menu manager to menuName when triggered, looking up the scene's manager on enable
 * if none was assigned.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMobileMenuAction : BaseAction
{
	public string menuName =  string.Empty;
	public MobileMenuManager menuManger;
	public ChangeMobileMenuAction ()
	{
	}
	
	public virtual void OnEnable()
	{
		if(menuManger == null)
		{
			menuManger = GameObject.FindObjectOfType(typeof(MobileMenuManager)) as MobileMenuManager;
		}
	}
	
	public override void OnAction ()
	{
		// An empty menuName makes the action do nothing.
		if(menuName.Length>0 && menuManger!=null)
		{
			menuManger.ChangeMenu(menuName);
		}
	}
}
