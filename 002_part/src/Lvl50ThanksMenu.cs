/*
 * After a half-second delay, a full-screen button resets the current save to mission 0, clears its
 * slot and returns to SaveMenu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Lvl50ThanksMenu : MonoBehaviour
{
	public bool Completed;
	public float CountDown=0.5f;
	
	
    public GUISkin newSkin;
	
	
	virtual public void Start ()
	{
		
	}
	
	virtual public void Update ()
	{
		CountDown-=Time.deltaTime;
	}
	
	virtual public void OnGUI ()
	{
		
		bool TrueBec=true;
		if(Completed==TrueBec)
		return;
		
		GUI.skin = newSkin;
		
		if(CountDown<=0)
		{
			if (GUI.Button(new Rect(Screen.width*0, Screen.height*0,Screen.width*1,Screen.height*1), ""))
        	{
				// Completed stops OnGUI from drawing the button again, so the reset runs once per
				// click.
				Completed=true;
				SaveLoadData.currentSaveData.MissionUpto = 0;
				SaveLoadData.ClearSaveSlot(SaveLoadData.currentSaveSlot);
				
				Application.LoadLevel("SaveMenu");
        	}
		}
	}
}
