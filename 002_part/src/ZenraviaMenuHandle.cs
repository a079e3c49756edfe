/*
 * Shows the zenravia screen. StartMenu first derives ZenraviaScenes.ZenraviaState from the
 * tutorial flag, CurrentReppCount and the failure streak, then shows the translated text for that
 * state and picks which buttons to show. The state stays in ZenraviaScenes for
 * ZenraviaContinueAction to read. EndMenu clears the text and hides all buttons.
 */
using UnityEngine;

[System.Serializable]
public class ZenraviaMenuHandle : MobileMenuHandle
{
	public TextMesh zenraviaStoryText;
	public Transform zenraviaTextLeft;
	public Transform zenraviaTextRight;
	
	public GameObject continueButton;
	public GameObject yesNoButtons;
	
	public override void StartMenu ()
	{
		base.StartMenu ();
		// This must run first, because the text and the continue action both read the state it
		// sets.
		SetUpZenraviaState();
		if(zenraviaStoryText!=null)
		{
			// Without both edge markers the text is shown unwrapped; otherwise TextFormater fits
			// it between them.
			if(zenraviaTextLeft == null ||zenraviaTextRight == null)
				zenraviaStoryText.text = GetZenraviaText();
			else
				TextFormater.FitTextWithinWidth(GetZenraviaText(),zenraviaStoryText, zenraviaTextLeft,zenraviaTextRight);
		}
		SetUpButtons();
	}
	
	public override void EndMenu ()
	{
		base.EndMenu ();
		if(zenraviaStoryText!=null)
			zenraviaStoryText.text = string.Empty;
		HideButtons();
	}
	
	void SetUpButtons()
	{
		// Hides everything first so only one set shows. In a tutorial, WinLose true shows Continue
		// and false shows yes/no; outside a tutorial, Continue always shows.
		HideButtons();
		if(ZenraviaScenes.TutorialEngaged)
		{
			if(ZenraviaScenes.WinLose)
			{
				if(continueButton!=null)
					continueButton.SetActive(true);
			}else
			{
				if(yesNoButtons != null)
					yesNoButtons.SetActive(true);
			}
		
		}else{
			if(continueButton!=null)
				continueButton.SetActive(true);
		}
	}
	
	void HideButtons()
	{
		if(continueButton!=null)
			continueButton.SetActive(false);
		
		if(yesNoButtons !=null)
			yesNoButtons.SetActive(false);
	}
	
	string GetZenraviaText()
	{
		// State ranges: 0 tutorial, 1-5 promotion, 6 dismissal, 7-8 NewRepromand, 9-11 failed
		// missions; any other value gives null.
		if(ZenraviaScenes.ZenraviaState == 0) // TUTORAIL TEXT
		{
			return GetTutorialText();
		}else if(ZenraviaScenes.ZenraviaState >=1 && ZenraviaScenes.ZenraviaState <=5)
		{
			return GetPromotionText();
		}else if(ZenraviaScenes.ZenraviaState == 6) // REMOVE  PILOT
		{
			return GetDissmissedText();
		}else if(ZenraviaScenes.ZenraviaState >=7 && ZenraviaScenes.ZenraviaState <=8) // REPROMAND
		{
			return GetRepromandsText();
		}else if(ZenraviaScenes.ZenraviaState >=9 && ZenraviaScenes.ZenraviaState <=11) // WARNINGS
		{
			return GetFailedMissionsText();
		}
		return null;
	}
	void SetUpZenraviaState()
	{
		// Priority order: tutorial first, then NewRepromand, then the failure streak.
		if(ZenraviaScenes.TutorialEngaged)
		{
			ZenraviaScenes.ZenraviaState = 0;
		}else if(ZenraviaScenes.CurrentReppCount>0 && ZenraviaScenes.NewRepromand)
		{
			// CurrentReppCount 1 gives state 8, 2 gives state 7, and 3 or more gives state 6,
			// which removes the pilot.
			if(ZenraviaScenes.CurrentReppCount ==1)
			{
				ZenraviaScenes.ZenraviaState = 8;
			}else if(ZenraviaScenes.CurrentReppCount ==2)
			{
				ZenraviaScenes.ZenraviaState = 7;
			}else
			{
				ZenraviaScenes.ZenraviaState = 6;
			}
		}else{
			// Streaks of 3, 4 and 5 give states 9, 10 and 11. This method never sets states 1-5;
			// when no branch matches, ZenraviaState keeps its previous value.
			if(SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow >=3)
			{
				if(SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow ==3)
				{
					ZenraviaScenes.ZenraviaState = 9;
				}else if(SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow ==4)
				{
					ZenraviaScenes.ZenraviaState =10;
				}else if(SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow ==5)
				{
					ZenraviaScenes.ZenraviaState =11;
				}
			}
		}
	}
	
	string GetTutorialText()
	{
		// Both outcomes use the same key.
		if(ZenraviaScenes.WinLose)
		{
			return Translator.GetText("#retrytutorial");
		}else
		{
			return Translator.GetText("#retrytutorial");
		}
	}
	
	string GetPromotionText()
	{
		switch(ZenraviaScenes.ZenraviaState)
		{
        case 1: return Translator.GetText("#GetAce");
        case 2: return Translator.GetText("#GetFirstLue");
        case 3: return Translator.GetText("#GetCaptain");
        case 4: return Translator.GetText("#GetMajor");
        case 5: return Translator.GetText("#GetCol");
		}
		return null;
	}
	
	string GetRepromandsText()
	{
		switch(ZenraviaScenes.ZenraviaState)
		{
			// The second NewRepromand (state 7) gets #Warning2 and the first (state 8) gets
			// #Warning1.
			case 7: return Translator.GetText("#Warning2");
        case 8: return Translator.GetText("#Warning1");
		}
		return null;
	}
	
	string GetDissmissedText()
	{
		return Translator.GetText("#GetDissmiss");
	}
	
	string GetFailedMissionsText()
	{
		switch(ZenraviaScenes.ZenraviaState)
		{
        // State 9 shares #Warning1 with state 8, and state 10 shares #Warning2 with state 7.
        case 9: return Translator.GetText("#Warning1");
        case 10: return Translator.GetText("#Warning2");
        case 11: return Translator.GetText("#Warning3");
		}
		return null;
	}
}
