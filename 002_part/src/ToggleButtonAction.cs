/*
 * Keeps an on/off state and shows it through two texture switches: OnAction flips the state,
 * SetToggle sets it directly, and either then fires the selected or deselected switch.
 */
using UnityEngine;

[System.Serializable]
public class ToggleButtonAction : BaseAction 
{
	private bool toggledOn;
	
	public SwitchTexureAction selectedSwitch;
	public SwitchTexureAction deselectedSwitch;
	
	public ToggleButtonAction() 
	{
	}
	
	public override void OnAction() 
	{
		toggledOn = !toggledOn;
		
		SetSelected();
	}
	
	public virtual void SetToggle(bool selected)
	{
		toggledOn = selected;
		SetSelected();
	}
	
	public virtual bool GetToggle()
	{
		return toggledOn;
	}
	
	private void SetSelected()
	{
		// Both switches must be assigned, or the state changes without any visual update.
		if(selectedSwitch != null && deselectedSwitch != null)
		{
			if(toggledOn)
				selectedSwitch.OnAction();
			else
				deselectedSwitch.OnAction();
		}
	}
}
