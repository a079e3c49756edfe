using UnityEngine;

[System.Serializable]
public class MobileShowKeyboardAction : BaseAction
{
	public AddPilotHandle addPilotHandle;
	
	public MobileShowKeyboardAction ()
	{
		
	}
	
	
	/// <summary>
	/// Does nothing beyond a null check on the handle.
	/// </summary>
	public override void OnAction ()
	{
		if(addPilotHandle!=null)
		{
		}
	}
}
