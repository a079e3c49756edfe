/*
 * Newspaper menu page. GetIfNewspaperNext picks the paper for a finished mission and whether it
 * ends the game. StartMenu shows that paper's translated text, and Done leads to the end-game menu
 * or the roster.
 */
using System;
using UnityEngine;

[Serializable]
public class NewspaperMenuHandle : MobileMenuHandle
{
	[Serializable]
	public class NewspaperNumbers
	{
		public int missionNumber;
		public float newspaperNumber;
		public bool gameOver;
	}
	
	public TextMesh newspaperText;
	public Transform leftPoint;
	public Transform rightPoint;
	
	public MobileMenuManager menuManager;
	public string rosterMenuName = string.Empty;
	public string endGameMenuName = string.Empty;
	
	public DelegateCallerAction buttonFunctionCaller;
	
	private bool gameOver;
	
	public NewspaperMenuHandle.NewspaperNumbers[] newspaperNumbers = new NewspaperMenuHandle.NewspaperNumbers[0];
	
	public override void StartMenu()
	{
		base.StartMenu();
		
		if ( buttonFunctionCaller != null )
		{
			buttonFunctionCaller.functionToCall = new AnonymousDelegate( DonePressed);
		}
		
		// State 2 reads the key #News03. Asterisks with a neighboring space go first, then any
		// left alone.
		var toShow = Translator.GetText( "#News0" + (NewsPaperScript.NewsPaperState + 1));
		toShow = toShow.Replace( "* ", string.Empty);
		toShow = toShow.Replace( " *", string.Empty);
		toShow = toShow.Replace( "*", string.Empty);
		
		TextFormater.FitTextWithinWidth( toShow, newspaperText, leftPoint, rightPoint);
	}
	
	public override void EndMenu()
	{
		base.EndMenu();
	}
	
	public virtual bool GetIfNewspaperNext( int missionNumber)
	{
		for ( int i = 0; i < newspaperNumbers.Length; i++ )
		{
			if ( newspaperNumbers[ i ].missionNumber == missionNumber )
			{
				// Sets the shared newspaper state, truncating the float, and the flag DonePressed
				// uses. With no matching mission nothing changes and false is returned.
				NewsPaperScript.NewsPaperState = (int)newspaperNumbers[ i ].newspaperNumber;
				gameOver = newspaperNumbers[ i ].gameOver;
				return true;
			}
		}
		
		return false;
	}
	
	public virtual void DonePressed()
	{
		if ( menuManager != null )
		{
			if ( gameOver )
			{
				menuManager.ChangeMenu( endGameMenuName);
			}
			else
			{
				menuManager.ChangeMenu( rosterMenuName);
			}
		}
	}
}
