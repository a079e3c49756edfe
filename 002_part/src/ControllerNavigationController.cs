/*
 * Drives menu selection with a controller. Each frame it reads menu buttons through BindingTest,
 * moves the selection between registered items, and presses either the selected item or the back
 * item, unless a binding key is being set. Items join through AddNewNavigationItem. The starting
 * item comes from the isFirstSelected flag or from GlobalVars.buttonPressHistory, a shared list of
 * item names. OK presses add to that list and cut it back. When the current item goes inactive,
 * the next frame rebuilds navigation nodes, picks a new item and looks up the back button again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
[ExecuteInEditMode]
public class ControllerNavigationController : MonoBehaviour{
	
	private List<ControllerNavigationItem> navigationItems = new List<ControllerNavigationItem>();
	private ControllerNavigationItem backNavItem;
	
	private ControllerNavigationItem currentNavItem;
	/// <summary>
	/// Time.time before which Update ignores all input. While a binding key is being set, it is
	/// kept 0.5 s ahead.
	/// </summary>
	private float allowInputTime = 0;
	
	public bool updateButtonBits = true;
	public bool setUpButtonBits = false;
	
	public void Start(){
		if(setUpButtonBits)
			BindingTest.SetDefaultsorSettings();
		
		if(updateButtonBits)
			BindingTest.UpdateButtonBits();
	}
	
	public void Update(){
		if(BindingTest.SettingKey != Vector2.zero){
			// Pushed forward on every frame that SettingKey is non-zero, so navigation resumes
			// only half a second after it returns to zero.
			allowInputTime = Time.time + 0.5f;
		}
		else{
			if(Time.time < allowInputTime)
				return;
				
			if(updateButtonBits)
				BindingTest.UpdateButtonBits();
			
			if(currentNavItem != null){
				// Dropping an inactive item sends the next frame into the else branch, which
				// selects an item again from scratch.
				if(!currentNavItem.gameObject.activeInHierarchy){
					currentNavItem = null;
					return;
				}
				
				if(BindingTest.ButtonDownGet(InputRequest.MenuNavUp)) // Up
					ApplyNavigation(NavigationDirection.UP);
					
				else if(BindingTest.ButtonDownGet(InputRequest.MenuNavDown)) // Down
					ApplyNavigation(NavigationDirection.DOWN);
					
				else if(BindingTest.ButtonDownGet(InputRequest.MenuNavLeft)) // Left
					ApplyNavigation(NavigationDirection.LEFT);
				
				else if(BindingTest.ButtonDownGet(InputRequest.MenuNavRight)) // Right
					ApplyNavigation(NavigationDirection.RIGHT);
				
				else if(BindingTest.ButtonDownGet(InputRequest.MenuNavOk)){ // OK
					currentNavItem.PressButton();
					
					// Both branches record the press in history. A layout change also rebuilds
					// every item's neighbour links before selection marks are reapplied.
					if(currentNavItem.willChangeMenuLayout)
					{
						UpdateNavigationHistory(currentNavItem);
						UpdateNavigationNodes();
						ApplySelection();
					}
					else
					{
						UpdateNavigationHistory(currentNavItem);
						ApplySelection();
					}
					
				}
					
				else if(BindingTest.ButtonDownGet(InputRequest.MenuNavCancel)){ // Cancle
					// Cancel presses the back item found by FindBackButton, then returns to the
					// latest history item that is still active. With no such item, the current one
					// stays.
					if(backNavItem != null){
						backNavItem.PressButton();
						
						if(currentNavItem.willChangeMenuLayout)
						{
							UpdateNavigationNodes();
							ApplySelection();
						}
						else
							ApplySelection();
						
					}
					//traverse back in the history
					ControllerNavigationItem recentButton = GetRecentActiveButton();
					
					
					if(recentButton != null)
					currentNavItem = recentButton;
					
					
				}
				
				// Uses GetInput's non-zero value rather than ButtonDownGet. It is checked after
				// the single-press branches, so it can run in the same frame as an OK or Cancel.
				if(currentNavItem.allowLongPress){
					if(BindingTest.GetInput(InputRequest.MenuNavUp) != 0) // Up
						currentNavItem.DoLongPressNavigation(NavigationDirection.UP);
						
					else if(BindingTest.GetInput(InputRequest.MenuNavDown) != 0) // Down
						currentNavItem.DoLongPressNavigation(NavigationDirection.DOWN);
						
					else if(BindingTest.GetInput(InputRequest.MenuNavLeft) != 0) // Left
						currentNavItem.DoLongPressNavigation(NavigationDirection.LEFT);
					
					else if(BindingTest.GetInput(InputRequest.MenuNavRight) != 0) // Right
						currentNavItem.DoLongPressNavigation(NavigationDirection.RIGHT);
				}
			}
			else{
				UpdateNavigationNodes();
				
				// With no current item, the first active one is taken; after that, only an active
				// isFirstSelected item replaces it, and the last such item wins. Example: A
				// inactive, B active, C active and flagged gives B, then C.
				for(int i=0;i<navigationItems.Count;i++){
					if(currentNavItem == null){
						if(navigationItems[i].gameObject.activeInHierarchy)
							currentNavItem = navigationItems[i];
					}
					else{
						if(navigationItems[i].isFirstSelected && navigationItems[i].gameObject.activeInHierarchy)
							currentNavItem = navigationItems[i];
					}
				}
				
				//history
				
				ControllerNavigationItem recentButt = GetRecentActiveButton();
				
				// An active item found in history overrides the default picked above.
				if(recentButt != null)
				currentNavItem = recentButt;
			
				ApplySelection();
				FindBackButton();
			}
		}
	}
	
	
	
	public void SetSpecificButtonAsActive(ControllerNavigationItem targetButton){
		currentNavItem = targetButton;
		ApplySelection();
	}
	
	private void FindBackButton(){
		backNavItem = null;
		// Searches the whole scene rather than only registered items, and keeps the first active
		// item flagged isBackButton; with none, backNavItem stays null.
		ControllerNavigationItem[] navItems = FindObjectsOfType<ControllerNavigationItem>();
		for(int i=0;i<navItems.Length;i++){
			if(navItems[i] != null){
				if(navItems[i].gameObject.activeInHierarchy){
					if(navItems[i].isBackButton){
						backNavItem = navItems[i];
						break;
					}
				}
			}
		}
	}
	
	private void ApplyNavigation(NavigationDirection dir){
		ControllerNavigationItem temp = currentNavItem;
		// TryNavigation returns the item to move to. Selection marks and node links are refreshed
		// only when it differs from the old one.
		currentNavItem = currentNavItem.TryNavigation(dir);
		
		if(temp != currentNavItem){
			ApplySelection();
			UpdateNavigationNodes();
		}
	}
	
	private void UpdateNavigationNodes(){
		for(int i=0;i<navigationItems.Count;i++){
			if(navigationItems[i] != null)
				navigationItems[i].FindLocalNavigationNodes();
		}
	}
	
	public void AddNewNavigationItem(ControllerNavigationItem newItem){
		// Repeat registrations are ignored, so each item appears once.
		if(!navigationItems.Contains(newItem))
			navigationItems.Add(newItem);
	}
	
	private void ApplySelection(){
		for(int i=0;i<navigationItems.Count;i++){
			if(currentNavItem == navigationItems[i])
				navigationItems[i].SetSelected();
			else
				navigationItems[i].SetDeselected();
		}
	}
	
	/// <summary>
	/// Returns the active registered item whose name sits latest in the history, or null. Example:
	/// history A B C, with B and C registered but C inactive, gives B.
	/// </summary>
	private ControllerNavigationItem GetRecentActiveButton(){
		
		ControllerNavigationItem recentActiveButton = null;
		
		int recentIndex = -1;
		
		//find the button with highest index in order
		for(int j = 0; j < navigationItems.Count; j++)
			if(navigationItems[j] != null)
				if(navigationItems[j].gameObject.activeInHierarchy)
					if(GlobalVars.buttonPressHistory.Contains(navigationItems[j].uniqueName))
				{
			
					
					int tempVal = GlobalVars.buttonPressHistory.IndexOf(navigationItems[j].uniqueName);
					if(tempVal > recentIndex)
					{
						recentIndex = tempVal;
						recentActiveButton = navigationItems[j];
					}
			}
		
		if(recentIndex == -1)
			return null;
		else
			return recentActiveButton;
		
	}
	
	/// <summary>
	/// Treats history as a stack of names. A name already present cuts the list from its first
	/// occurrence and is appended again, so returning to an earlier item forgets what was pressed
	/// after it. A new name is just appended, and a null item changes nothing.
	/// </summary>
	private void UpdateNavigationHistory(ControllerNavigationItem item)
	{
		if(item == null)
			return;
		
		if(GlobalVars.buttonPressHistory.Contains(item.uniqueName))
		{
			int removeIndex = -1;
			for(int i = 0; i < GlobalVars.buttonPressHistory.Count; i++)
				if(GlobalVars.buttonPressHistory[i] == item.uniqueName)
				{
					removeIndex = i;
					break;
				}
			if(removeIndex >= 0)
			{
				// Example: history A B C D with B pressed. RemoveRange(1, 3) leaves A, then B is
				// appended, giving A B.
				GlobalVars.buttonPressHistory.RemoveRange(removeIndex, GlobalVars.buttonPressHistory.Count - removeIndex);
				GlobalVars.buttonPressHistory.Add(item.uniqueName);
			}
			else
				GlobalVars.buttonPressHistory.Add(item.uniqueName);
		}
		else
			GlobalVars.buttonPressHistory.Add(item.uniqueName);
		
		
		//log the button presses
		OutputList();
	}
	
	/// <summary>
	/// Logs the history as one space-separated line.
	/// </summary>
	public void OutputList()
	{
		string outputString = String.Empty;
		foreach(string str in GlobalVars.buttonPressHistory)
			outputString += " " + str;
		
		Debug.Log(outputString);
	}
}
