/*
 * Shows a splash sequence. Update raises and lowers FadeAmount according to FadePhase, and OnGUI
 * draws that phase's logo or caption at the same alpha. Phases 0 and 1 show the first logo. Phases
 * 4 and 5 show a dated caption with four corner borders. Phase 1 jumps straight to 4, so phases 2
 * and 3 run only if FadePhase is set to 2 elsewhere. Start loads bindings, sets the save folder,
 * and applies options and resolution.
 */
using UnityEngine; 

[System.Serializable()]
public class SplashScreens : MonoBehaviour
{
	public GUISkin newSkin;
	public int FadePhase =0;
	public float FadeAmount=0;
	public Texture2D SelberaLogo;
	public Texture2D OtherLogo;
	public Texture2D BLBorder;
	public Texture2D BRBorder;
	public Texture2D TLBorder;
	public Texture2D TRBorder;
	public string Hold = string.Empty;

	public virtual void Start()
	{
		BindingTest.SetDefaultsorSettings();
		SaveLoadData.SetSaveFolder();

		Resolution[] allResolutions = Screen.resolutions;
		for (int i = 0; i < allResolutions.Length; i++)
		{
			// Each entry adds a line such as "1920 -By- 1080" to Hold.
			Hold = Hold + (allResolutions[i].width + " -By- " + allResolutions[i].height) + "\n";
		}
		GlobalVars.LoadOptions();
		GlobalVars.SetResolution();
	}	
		
	public virtual void Update()
	{
		if (FadePhase == 0)
		{
			// The alpha passes 1 and climbs to 2, so the logo stays fully opaque for about a
			// second before phase 1.
			FadeAmount += Time.deltaTime;
			if (FadeAmount > 2)
			{
				FadePhase = 1;
			}
		}
		
		if (FadePhase == 1)
		{
			// Falling from 2 to below -1 takes about three seconds, and the last second at zero
			// alpha acts as a blank pause.
			FadeAmount -= Time.deltaTime;
			if (FadeAmount < -1)
			{
				Translator.GetCurrentLang();
				FadePhase = 4;
			}
		}
		
		if (FadePhase == 2)
		{
			FadeAmount += Time.deltaTime;
		}
		
		if (FadePhase == 3)
		{
			FadeAmount -= Time.deltaTime;
			if (FadeAmount < -1)
			{
				FadePhase = 4;
			}
		}
		
		if (FadePhase == 4)
		{
			FadeAmount += Time.deltaTime;
			if (FadeAmount > 2)
			{
				FadePhase =5;
			}
		}
		
		if (FadePhase == 5)
		{
			FadeAmount -= Time.deltaTime;
			// Phase 5 has no next phase, so once FadeAmount is below -1 the language call below
			// repeats every frame.
			if (FadeAmount < -1)
			{
				Translator.GetCurrentLang();
			}
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = newSkin;
		
		if (FadePhase == 0 ||FadePhase == 1)
		{
			GUI.color = new Color(1,1,1,FadeAmount);
			GUI.DrawTexture (new Rect(Screen.width * 0, Screen.height*0,Screen.width*1,Screen.height*1), SelberaLogo);
		}
		
		if (FadePhase == 2 ||FadePhase == 3)
		{
			GUI.color = new Color(1,1,1,FadeAmount);
			GUI.DrawTexture (new Rect(Screen.width * 0, Screen.height*0,Screen.width*1,Screen.height*1), OtherLogo);
		}
		
		if (FadePhase == 4 ||FadePhase == 5)
		{
			// Each border is 78.7 by 41.1 scaled by 5, about 393.5 by 205.5 pixels.
			float ratio = 5;
			GUI.color = new Color(1,1,1,FadeAmount);
			GUI.Label(new Rect(Screen.width * 0, Screen.height*0,Screen.width*1,Screen.height*1), "December 17, 1903 \n Kittyhawk, North Carolina");

			
			GUI.DrawTexture (new Rect(Screen.width * 0, Screen.height * 1 - (41.1f * ratio),(78.7f *ratio),(41.1f*ratio)), BLBorder);
			// Right and bottom corners subtract the border size from the screen size; on 1920x1080
			// this border starts at (1526.5, 874.5).
			GUI.DrawTexture (new Rect(Screen.width * 1 - (78.7f *ratio), Screen.height*1 - (41.1f *ratio),(78.7f *ratio),(41.1f*ratio)), BRBorder);
			GUI.DrawTexture (new Rect(Screen.width * 0,Screen.height*0,(78.7f *ratio),(41.1f*ratio)), TLBorder);
			GUI.DrawTexture (new Rect(Screen.width*1 - (78.7f *ratio),Screen.height*0,(78.7f *ratio),(41.1f*ratio)), TRBorder);
		}
	}

}
