/*
 * A debug overlay that removes itself at start unless GlobalVars.DebugMode is set. The minus key
 * toggles a panel for typing a mission number, which SW writes into the current save's
 * MissionUpto.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DebugTools : MonoBehaviour
{
	public bool DebugOn=true;
	public string stringToEdit="0";
	
	virtual public void Start ()
	{
		if(GlobalVars.DebugMode==false)
		UnityEngine.Object.Destroy(this);
	}
	
	virtual public void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Minus))
		DebugOn=!DebugOn;
	
	}
	
	virtual public void OnGUI ()
	{
		bool TrueBec = true;
		if(DebugOn==TrueBec)
		{
			GUI.Box (new Rect(Screen.width*0,Screen.height*.8f,Screen.width*.4f,Screen.height*.2f),"DEBUG SWITCH LVL");
			
			
			
			
			if (GUI.Button(new Rect(Screen.width*.15f, Screen.height*.85f,Screen.width*.1f,Screen.height*.1f), "SW"))
        	{
				int MISSIONNUMBERIFFIRST= 0;
				// Text that fails to parse leaves the value at 0, so SW then sets mission 0.
				try{MISSIONNUMBERIFFIRST= int.Parse(stringToEdit);}
				catch(Exception){}
				
				SaveLoadData.currentSaveData.MissionUpto = MISSIONNUMBERIFFIRST;
        	}
		
			// Shows the save's MissionUpto, so each press of SW can be checked at once.
			GUI.Box (new Rect(Screen.width*.25f,Screen.height*.85f,Screen.width*.1f,Screen.height*.1f),"Cur-" + SaveLoadData.currentSaveData.MissionUpto.ToString());
			
			stringToEdit = GUI.TextField (new Rect(Screen.width*.05f,Screen.height*.85f,Screen.width*.1f,Screen.height*.1f),stringToEdit, 25);
		}
		else if(GlobalVars.BuildDevice()!=buildDevices.PC)
		{
			// On builds other than PC, a blank button in the bottom-left corner reopens the hidden
			// panel.
			if(GUI.Button (new Rect(Screen.width*0,Screen.height*.9f,Screen.width*.1f,Screen.height*.1f),string.Empty))
			{
				DebugOn=true;
			}
		}
	
	}
	
}
