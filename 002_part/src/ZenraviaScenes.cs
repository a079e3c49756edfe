/*
 * This drives a screen shown between missions that displays a message and then sends the player to
 * another scene. Static fields carry the outcome of the previous scene. Start turns reprimand and
 * failure counts into a ZenraviaState number, and OnGUI picks the localized message for that
 * state. On a full-screen tap, or the OK or shoot input caught in Update, OnGUI saves and loads
 * the main menu or the roster. After a successful tutorial it skips the message, advances the
 * tutorial count and loads the next tutorial at once. YesRetryTutorial and NODontRetryTutorial act
 * on the choice offered after a failed training run.
 */
using UnityEngine;

[System.Serializable]
public class ZenraviaScenes : MonoBehaviour
{
	public bool Done;
	public Transform ZenraviaPic;
	public Transform BackgroundPlaneStuff;
	public Transform ExtraMissions;

	public static bool zenraviaPopsUp = false;
	public static bool SkipSpecialMissions = false;
	/// <summary>
	/// This selects the message. 1 to 5 show the #GetAce to #GetCol texts and 6 shows dismissal. 8
	/// and 7 are the first and second reprimand warnings, and 9 to 11 are the warnings for 3, 4 and
	/// 5 failed missions in a row. 0 is the tutorial result.
	/// </summary>
	static public int ZenraviaState = 0;
	static public bool TutorialEngaged = false;
	static public bool NewRepromand = false;
	static public bool NewFailedMiss = false;
	static public int CurrentReppCount = 0;
	static public bool WinLose = true;
	public TextMesh ZenraviaText;
	public GUISkin newSkin;
	public bool DonePressed = false;
	public Transform YesNoPannel;
	public Transform ZenraviaTextBar;
	public bool donenow;

	static public int FailledTutorialMission = 0;
	
	// Use this for initialization
	public void  Start ()
	{
		if( zenraviaPopsUp == true )
		{
			ZenraviaText.text = GetLineBreaks(Translator.GetText("#ZenraviaIntro"));
		}
		else if( SkipSpecialMissions == true )
		{
			ExtraMissions.gameObject.SetActive(true);
			ZenraviaTextBar.gameObject.SetActive(false);
			ZenraviaText.text = "Would you like to play the extra missions?";
		}
		
		else
		{
			print("ZENRAVIA- "+CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected));
			// During the first three tutorials (count 0 to 2), the portrait and backdrop start
			// hidden; states 1 to 11 switch them back on in OnGUI.
			if( SaveLoadData.currentSaveData.TutorialsComplete == 0 || SaveLoadData.currentSaveData.TutorialsComplete == 1 || SaveLoadData.currentSaveData.TutorialsComplete == 2 )
			{
				ZenraviaPic.gameObject.SetActive(false);
				BackgroundPlaneStuff.gameObject.SetActive(false);
			}
			BindingTest.UpdateButtonBits();
			
			if( NewRepromand == true )
			{
				NewRepromand = false;
				
				// One reprimand maps to state 8 and two map to state 7. Any other count, including
				// 3 or more, means dismissal (6).
				if( CurrentReppCount == 1 )
					ZenraviaState = 8;
				else if( CurrentReppCount == 2 )
					ZenraviaState = 7;
				else
					ZenraviaState = 6;
			}
			
			if( NewFailedMiss == true )
			{
				NewFailedMiss = false;
				
				// This is checked after the reprimand mapping, so 3, 4 or 5 failures in a row
				// override any reprimand state. Other counts leave the state unchanged.
				if( SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 3 )
					ZenraviaState = 9;
				
				if( SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 4 )
					ZenraviaState = 10;
				
				if( SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 5 )
					ZenraviaState = 11;
			}
			
			TutorialEngaged = false;
			print(ZenraviaState);
			
	//Train Sammich Stuff
			if( WinLose == false && ZenraviaState == 0 ) //Been killed hehehe
			{
				// A lost training run with no other message shows the yes/no panel in place of the
				// text bar.
				ZenraviaPic.gameObject.SetActive(true);
				YesNoPannel.gameObject.SetActive(true);
				ZenraviaTextBar.gameObject.SetActive(false);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				print("REC");
				Training.FailledTraining = true;
			}
			
			
			// On a win the text starts blank, and OnGUI fills it in for states 1 to 11.
			if( WinLose == true )
				ZenraviaText.text = string.Empty;
		}
	}
	
	static public void SkipExtraMissions()
	{
		// The save's mission progress is moved to 92 before the diary loads. PlayExtraMissions
		// loads the diary with progress unchanged.
		SaveLoadData.currentSaveData.MissionUpto=92;
		LoadingScript.LoadLevel("DiaryNew");
	}
	
	static public void PlayExtraMissions()
	{
		LoadingScript.LoadLevel("DiaryNew");
	}
	
	
	
	// Update is called once per frame
	public void  Update ()
	{
		BindingTest.UpdateButtonBits();
		// Either input counts as a tap, and OnGUI reads DonePressed on its next call.
		if( BindingTest.GetInput(InputRequest.MenuNavOk) > 0 )
		{
			DonePressed=true;
		}
		if( BindingTest.GetInput(InputRequest.SHOOT) > 0 )
		{
			DonePressed=true;
		}
	}
	
	public void YesRetryTutorial()
	{
		// The tutorial count picks which tutorial to repeat: 0 is the dogfight, 1 strafing and 2
		// bombing. For any other count, FailledTutorialMission makes the same choice, with any
		// value above 1 meaning bombing.
		if( SaveLoadData.currentSaveData.TutorialsComplete == 0 )
		{
			// The Windows player, the Windows editor and the macOS player load the desktop
			// dogfight scene; every other platform loads the mobile one.
			if( Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer)
				LoadingScript.LoadLevel("DogfightPrefabTest");	//Tuts
			else
				LoadingScript.LoadLevel("DogfightSceneMobile");	//Tuts
			Done=true;
			SaveLoadData.SaveCurrentData();
		}
		else if( SaveLoadData.currentSaveData.TutorialsComplete == 1 )
		{
			LoadingScript.LoadLevel("StrafeTest");	//Tuts
			TutorialEngaged = true;
			Done=true;
			SaveLoadData.SaveCurrentData();
		}
		else if( SaveLoadData.currentSaveData.TutorialsComplete == 2 )
		{
			LoadingScript.LoadLevel("Bombing");	//Tuts
			TutorialEngaged = true;
			Done=true;
			SaveLoadData.SaveCurrentData();
		}
		
		
			else if( FailledTutorialMission == 0 ) //OG
			{
				if( Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer)
					LoadingScript.LoadLevel("DogfightPrefabTest");	//Tuts
				else
					LoadingScript.LoadLevel("DogfightSceneMobile");	//Tuts
				Done=true;
				SaveLoadData.SaveCurrentData();
			}
			else if( FailledTutorialMission == 1 )
			{
				LoadingScript.LoadLevel("StrafeTest");	//Tuts
				TutorialEngaged = true;
				Done=true;
				SaveLoadData.SaveCurrentData();
			}
			else
			{
				LoadingScript.LoadLevel("Bombing");	//Tuts
				TutorialEngaged = true;
				Done=true;
				SaveLoadData.SaveCurrentData();
			}
	}
	
	public void NODontRetryTutorial()
	{
		// Declining still advances the count by one and loads the following tutorial. After the
		// third tutorial, the count becomes 999 and training is marked complete.
		if( SaveLoadData.currentSaveData.TutorialsComplete == 0 )
		{
			SaveLoadData.currentSaveData.TutorialsComplete = 1; //Punt them to the nex tutorial anyway so they can't get stuck
			LoadingScript.LoadLevel("StrafeTest");	//Tuts
			TutorialEngaged = true;
			Done=true;
			SaveLoadData.SaveCurrentData();
		}
		else if( SaveLoadData.currentSaveData.TutorialsComplete == 1 )
		{
			SaveLoadData.currentSaveData.TutorialsComplete = 2; //Punt them to the next tutorial anyway so they can't get stuck
			LoadingScript.LoadLevel("Bombing");	//Tuts
			TutorialEngaged = true;
			Done=true;
			SaveLoadData.SaveCurrentData();
		}
		else if( SaveLoadData.currentSaveData.TutorialsComplete == 2 )
		{
			SaveLoadData.currentSaveData.TutorialsComplete = 999; //Punt them to the mission start anyway so they can't get stuck
			Training.CompletedTraining();
			
			
		}
		
		
			else
			{
				// For any other count, declining completes training, credits the selected pilot,
				// saves, and returns to the main menu.
				Training.CompletedTraining();
				CharRec.PassedTutorial(GlobalVars.PlayerSellected);
				SaveLoadData.SaveCurrentData();
				Application.LoadLevel("MainMenu");
			}
	}
	
	public void  OnGUI ()
	{
		
		// donenow is set once a tutorial result has been acted on, so later OnGUI calls while the
		// next scene loads do nothing.
		if( donenow == true )
			return;
		
		if( SkipSpecialMissions == true )
			return;
		
		if( zenraviaPopsUp == true )
		{
			GUI.skin = newSkin;
			// The empty full-screen button lets any click or tap dismiss the intro.
			if ( GUI.Button(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1), string.Empty) || DonePressed == true )
			{
				Application.LoadLevel("RosterMenu");
				Done = true;
				zenraviaPopsUp = false;
			}
		}
		
		else if( Done == false )
		{
			GUI.skin = newSkin;
			
			if( ZenraviaState == 0 )
			{
				// A successful tutorial is acted on at once, without waiting for a tap. The count
				// moves on (0 to 1, 1 to 2, anything else to 999) and the matching scene loads.
				if( WinLose == true ) //Mission sucesses
				{
					if( SaveLoadData.currentSaveData.TutorialsComplete == 0 )
					{
						SaveLoadData.currentSaveData.TutorialsComplete = 1;
						LoadingScript.LoadLevel("StrafeTest");	//Tuts
						TutorialEngaged = true;
						Done=true;
						SaveLoadData.SaveCurrentData();
					}
					else if( SaveLoadData.currentSaveData.TutorialsComplete == 1 )
					{
						SaveLoadData.currentSaveData.TutorialsComplete = 2;
						LoadingScript.LoadLevel("Bombing");	//Tuts
						TutorialEngaged = true;
						Done=true;
						SaveLoadData.SaveCurrentData();
					}
					else
					{
						SaveLoadData.currentSaveData.TutorialsComplete = 999;
						Training.CompletedTraining();
						Application.LoadLevel("MainMenu");
					}
					donenow = true;
					
					if( Training.TutorialStage == 999 )
					{
						ZenraviaText.text = GetLineBreaks(Translator.GetText("#ZenraviaIntroPost"));
					}
				return;
				}
				ZenraviaState = 0;
			}
	//Training Sammich
			if( ZenraviaState == 1 ) //MD PROMOTDE THEMSELVES
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#GetAce"));
			}
			if( ZenraviaState == 2 ) //MD PROMOTED
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#GetFirstLue"));
			}
			if( ZenraviaState == 3 )
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#GetCaptain"));
			}
			if( ZenraviaState == 4 )
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#GetMajor"));
			}
			if( ZenraviaState == 5 )
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#GetCol"));
			}
			if( ZenraviaState == 6 ) //Mission dissmissal
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#GetDissmiss"));
				
				PlayerPrefs.SetString("MenuState", string.Empty);
			}
			if( ZenraviaState == 7 )
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#Warning2"));
			}
			if( ZenraviaState == 8 )
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#Warning1"));
			}
			
			if( ZenraviaState == 9 ) //Second 4 fails
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#Warning1"));
			}
			
			if( ZenraviaState == 10 ) //Third 4 fails
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#Warning2"));
			}
			if( ZenraviaState == 11 ) //Fourth 4 fails
			{
				ZenraviaPic.gameObject.SetActive(true);
				BackgroundPlaneStuff.gameObject.SetActive(true);
				ZenraviaText.text = GetLineBreaks(Translator.GetText("#Warning3"));
			}

			// States 1 to 11 show their message and wait here until a tap or DonePressed ends the
			// screen.
			if ( GUI.Button(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1), string.Empty) || DonePressed == true )
			{
				Done=true;
				
				if( ZenraviaState == 0 && WinLose == true ) //Mission sucesses
				{
					Training.CompletedTraining();
					CharRec.PassedTutorial(GlobalVars.PlayerSellected);
				}
				
				// Dismissal (6) saves and goes to the main menu, while a lost training run in
				// state 0 only sets Done. Every other state saves, returns to the roster, and
				// resets the state to 0 for the next visit.
				if( ZenraviaState == 0 || ZenraviaState == 6 ) //Mission sucesses or Dismissal
				{
					if( WinLose == false && ZenraviaState == 0 ) //Training got killed
					{
						//Cancel pressed
					} //End of game to menu
					else
					{
						SaveLoadData.SaveCurrentData();
						Application.LoadLevel("MainMenu");
					}
				}
				else                                       //4 Failed. Demotions
				{
					SaveLoadData.SaveCurrentData();
					Application.LoadLevel("RosterMenu");
					ZenraviaState=0;
				}
			}
		}
	}
	
		
	 public string GetLineBreaks(string OrigText)
    {
	
       // Every localized message on this screen is wrapped at 70 characters before display.
       return ResolveTextSize(OrigText,70);
    }

	 /// <summary>
	 /// This is a greedy word wrap. Each input line is split on spaces, and words are added while
	 /// the running line stays within lineLength; a word that would go past it starts a new line. A
	 /// single word longer than the limit is never split. Words are joined with a leading space, so
	 /// the output lines begin with a space and end with a newline. For example, with lineLength
	 /// 10, "aa bb cc dd" gives " aa bb cc\n dd\n". Null input returns the text "Null".
	 /// </summary>
	 public string ResolveTextSize(string input, int lineLength)
    {
        if( input != null )
		{
			string[] lines = input.Split('\n');

       
		        string returnString = string.Empty;

			foreach (string line in lines)
			{
	            string[] words = line.Split(' ');
				string realWord = string.Empty;
	            

	            foreach (string word in words)
	            {
					string testString = realWord + " " + word;

	                if (testString.Length > lineLength)
	                {
						returnString = returnString + realWord + "\n ";
	                    realWord = word;
	                }
	                else
	                    realWord = testString;
	            }
				returnString = returnString + realWord + "\n";
			}
			
			return returnString;
		}
		else
			return "Null";
    }
}
