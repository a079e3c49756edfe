/*
 * Runs a briefing screen in the immediate-mode GUI: a full-screen fade-in, mission text that
 * advances on clicks, and a fade-out that loads the next scene. With the backdrop on, clicks step
 * through the numbered mission texts. With it off, clicks or the MenuNavOk button turn book pages.
 * Once the last text or page is passed, FadeOutBool starts the fade. When it is nearly opaque, the
 * scene is picked from TakeOffScene and LoadUpLvl.
 */
using UnityEngine;
using System;

[Serializable]
public class BriefingScript : MonoBehaviour {

	/// <summary>
	/// Countdown that must reach zero before MenuNavOk can turn another page; each turn resets it
	/// to half a second, so a held button does not flip a page every frame.
	/// </summary>
	public float TimerCol = 0.5f;

	public bool TakeOffScene = false;
	public bool LoadUpLvl = false;
	public bool FadeInBool = true;
	public float FadeInAmmount = 1;
	public bool FadeOutBool = false;
	public float FadeOutAmmount = 0;
	public Texture2D FadeOut;


	/// <summary>
	/// Seconds since the last page turn; starting at 2 lets the first page be clicked at once, and
	/// book mode accepts input only once it is back at 2.
	/// </summary>
	public float CurrTime = 2;
	public int FinalPageUsed;
	public int CurrPageOn;
	public GUISkin mySkin;
	public GUISkin mySkin2;
	public bool BackdropBool = true;
	public Texture2D BackDrop;

	public int CurrentText = 1;
	public int TotalTextUsed = 4;
	public string MissionText1 = string.Empty;
	public string MissionText2 = string.Empty;
	public string MissionText3 = string.Empty;
	public string MissionText4 = string.Empty;
	public string MissionText = string.Empty;

	public string MissionLaunched = "TestLvl";

	public virtual void Start () {
		TimerCol = 0.5f;
		MissionText = MissionText1;
	}

	public virtual void FixedUpdate () {

		TimerCol -= Time.deltaTime;

		if(FadeInBool == true)
		{
			FadeInAmmount -=(Time.deltaTime* 1); 
			if(FadeInAmmount <= 0)  FadeInBool = false;
		}

		// A CurrentText outside 1 to 4 leaves MissionText as it was.
		if(CurrentText == 1) MissionText = MissionText1;
		if(CurrentText == 2) MissionText = MissionText2;
		if(CurrentText == 3) MissionText = MissionText3;
		if(CurrentText == 4) MissionText = MissionText4;


		if(FadeOutBool == true)
		{
			FadeOutAmmount +=(Time.deltaTime* 1); 
			
			// TakeOffScene takes priority, then LoadUpLvl picks the loading screen, otherwise
			// MissionLaunched is loaded; the call is made on every fixed step while alpha stays at
			// or above 0.95.
			if(FadeOutAmmount >= 0.95f) 
			{
				if(TakeOffScene == false)
				{
					if(LoadUpLvl==false){
						Application.LoadLevel(MissionLaunched);
					}
					else Application.LoadLevel("LoadingScreen");
				}
				else Application.LoadLevel("TakeOffScene");
			}
		}

		CurrTime += Time.deltaTime * 1; 
	}



	public virtual void OnGUI() {
		GUI.skin = mySkin;
		if(BackdropBool == true)
		{	
			GUI.DrawTexture(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1), BackDrop);
			if(GUI.Button (new Rect (Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1),string.Empty))
			{ 
				// Clicking on the last text starts the fade-out instead of advancing.
				if(CurrentText >= TotalTextUsed) FadeOutBool = true;
				else 
				{
					CurrentText = CurrentText +1;
					TimerCol = 0.5f;
				}
			}	
			
		}
		
		GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.8f, Screen.width * 0.8f, Screen.height * 0.2f), MissionText);
		
		GUI.skin = mySkin2;
		
		if(BackdropBool == true)
			GUI.Label(new Rect(Screen.width*0.9f, Screen.height*0.9f, Screen.width*0.1f, Screen.height*0.1f), "Click...");
		
		GUI.skin = mySkin;
		
		if(BackdropBool == false) 
		{
			if(CurrTime >= 2)
			{	
				GUI.Label(new Rect(Screen.width*0.9f, Screen.height*0.9f, Screen.width*0.1f, Screen.height*0.1f), "Click...");
				if( GUI.Button (new Rect (Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1),string.Empty)|| ((Input.GetButton("MenuNavOk"))&&(TimerCol <= 0)))
				{
				
					if(CurrPageOn >= FinalPageUsed) 
					{
						FadeOutBool = true;
					}
					else
					{
						TimerCol = 0.5f;
						BookEdit.TurningPage = true;
						CurrPageOn = CurrPageOn +1; 
						CurrTime = 0;
					}
						
				}
			}
		}

		if(FadeOutBool == true)
		{
			Color fadeOutColour = GUI.color;
			fadeOutColour.a = FadeOutAmmount;
			GUI.color = fadeOutColour;
			GUI.DrawTexture(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1), FadeOut);
		}
		
		// The fade-in is drawn after everything else, so it covers the text until its alpha drops
		// to zero.
		if(FadeInBool == true)
		{
			Color fadeInColour = GUI.color;
			fadeInColour.a = FadeInAmmount;
			GUI.color = fadeInColour;
			GUI.DrawTexture(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1), FadeOut);
		}
		
		
	}
}
