/*
 * Shows a translated newspaper page chosen by the static NewsPaperState. A click or OK then goes
 * to DiaryNew, or to End when the static LastMission is set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class NewsPaperScript : MonoBehaviour
{
	[System.NonSerialized]
    static public int NewsPaperState;
	[System.NonSerialized]
	static public bool LastMission;
	public TextMesh TextObject;
	public GUISkin newSkin;
	
	virtual public void Start ()
	{
		BindingTest.UpdateButtonBits();
		string StringUsed = string.Empty;
		
		// States 0 to 6 pick #News01 to #News07; any other value leaves the text empty.
		if(NewsPaperState==0)
		StringUsed = Translator.GetText("#News01");
		if(NewsPaperState==1)
		StringUsed = Translator.GetText("#News02");
		if(NewsPaperState==2)
		StringUsed = Translator.GetText("#News03");
		if(NewsPaperState==3)
		StringUsed = Translator.GetText("#News04");
		if(NewsPaperState==4)
		StringUsed = Translator.GetText("#News05");
		if(NewsPaperState==5)
		StringUsed = Translator.GetText("#News06");
		if(NewsPaperState==6)
		StringUsed = Translator.GetText("#News07");
		
		
		
		
		
		// Asterisks in the translated text mark line breaks.
		TextObject.text = StringUsed.Replace("*","\n");
		
	}
	
	virtual public void Update ()
	{
		BindingTest.UpdateButtonBits();
	}

	virtual public void OnGUI ()
    {
		bool TrueBec = true;
		GUI.skin = newSkin;
		
        // The OK check relies on the bits that Start and Update refresh through UpdateButtonBits.
        if (GUI.Button(new Rect(Screen.width*0, Screen.height*0,Screen.width*1,Screen.height*1), "")|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk)==TrueBec)
        {
           
			if(!LastMission)
			Application.LoadLevel("DiaryNew");
			else
			Application.LoadLevel("End");
				
        }
	}
}
