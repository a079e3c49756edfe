using UnityEngine;

[System.Serializable]
public class MobileShowKeyboardAction : BaseAction
{
	public AddPilotHandle addPilotHandle;
	
	public MobileShowKeyboardAction ()
	{
		
	}
	
	
	/// <summary>
	/// Opens the device keyboard on the name shown; the handle reads it each frame.
	/// </summary>
	public override void OnAction ()
	{
		if(addPilotHandle!=null)
		{
			addPilotHandle.keyboard = TouchScreenKeyboard.Open(addPilotHandle.playerName.text);
		}
	}
}
