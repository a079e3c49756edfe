/*
 * Loads the scene named by Level when a full-screen invisible button is clicked or a bound OK,
 * shoot or cancel input goes down.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LoadThisLevelOnClick : MonoBehaviour
{
	public string Level = string.Empty;

	
	public GUISkin newSkin;

   
	virtual public void OnGUI ()
    {
		GUI.skin = newSkin;
		
        if (GUI.Button(new Rect(Screen.width*0, Screen.height*0,Screen.width*1,Screen.height*1), "")||
		BindingTest.ButtonDownGet(InputRequest.MenuNavOk)||BindingTest.ButtonDownGet(InputRequest.SHOOT)||
		BindingTest.ButtonDownGet(InputRequest.MenuNavCancel))
        Application.LoadLevel(Level);
    
		
	}
	

	virtual public void Update ()
	{
		// Button bits are refreshed each frame before ButtonDownGet is read. OnGUI reads the same
		// bits, and only it also accepts cancel.
		BindingTest.UpdateButtonBits();
		if(BindingTest.ButtonDownGet(InputRequest.MenuNavOk)||BindingTest.ButtonDownGet(InputRequest.SHOOT))
        Application.LoadLevel(Level);
	}
}
