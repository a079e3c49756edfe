/*
 * Shows tutorial steps on the menu screens, driven by TutorialProgress in the current save data.
 * To show a step, it looks it up by index or name, activates the overlays, places the arrow, fits
 * the translated text and hides the step's objects. EndCurrentStage hides the overlays and
 * restores the step's objects.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MobileMenuTutorialManager : MonoBehaviour
{
	public MobileArrowBounce tutorialArrow;
	
	public TextMesh tutorialTextMesh;
	public Transform tutorialTextRight;
	public Transform tutorialTextLeft;
	
	public DelegateCallerAction continueCallBack;
	public GameObject continueHideObjects;
	public GameObject zenraviaHideObjects;
	
	public MobileArrowBounce arrowManager;
	
	public TutorialItem[] tutorialSteps = new TutorialItem[0];
	
	private TutorialItem currentTutorial;

	public virtual void ShowTutorialBasedOnSaveData( string requiredScreen)
	{
		// At -1 the tutorial has run out of steps and nothing is shown.
		if ( SaveLoadData.currentSaveData != null && SaveLoadData.currentSaveData.TutorialProgress != -1 )
		{
			// Cleared so the check below sees only a step found for the current progress, not one
			// left from an earlier call.
			currentTutorial = null;
			ShowTutorialStageFromIndex( SaveLoadData.currentSaveData.TutorialProgress);
			if ( currentTutorial != null )
			{
				// If a step needs a player and none exist, or it belongs to another page, the
				// tutorial falls back to step 0. Progress is then incremented and saved, so
				// progress 3 on the wrong page shows step 0 and stores 1.
				if ( currentTutorial.requiresPlayer && SaveLoadData.currentSaveData.characters.Count <= 0 )
				{
					SaveLoadData.currentSaveData.TutorialProgress = 0;
					ShowTutorialStageFromIndex( SaveLoadData.currentSaveData.TutorialProgress);
				}
				
				if ( currentTutorial.requiredMenuPage != requiredScreen )
				{
					SaveLoadData.currentSaveData.TutorialProgress = 0;
					ShowTutorialStageFromIndex( SaveLoadData.currentSaveData.TutorialProgress);
				}
				
				SaveLoadData.currentSaveData.TutorialProgress = SaveLoadData.currentSaveData.TutorialProgress + 1;
				SaveLoadData.SaveCurrentData();
			}
			else
			{
				// No step matches the progress, so -1 is stored and saved to end the tutorial.
				SaveLoadData.currentSaveData.TutorialProgress = -1;
				SaveLoadData.SaveCurrentData();
			}
		}
		
		if ( currentTutorial != null )
		{
			Debug.Log( "Tutorial stage: " + currentTutorial.stageName );
		}
	}
	
	public virtual void ShowTutorialStageFromIndex( int stageIndex)
	{
		foreach ( TutorialItem item in tutorialSteps )
		{
			// The first item with a matching index wins; if none matches, currentTutorial keeps
			// its previous value.
			if ( stageIndex == item.stageIndex )
			{
				currentTutorial = item;
				SetUpSutorialScreen();
				return;
			}
		}
		
		Debug.Log( "Could find the stage with the stageIndex: " + stageIndex);
	}
	
	public virtual void ShowTutorialStageFromName( string stageName)
	{
		foreach ( TutorialItem item in tutorialSteps )
		{
			if ( stageName == item.stageName )
			{
				currentTutorial = item;
				SetUpSutorialScreen();
				return;
			}
		}
		
		Debug.Log( "Could find the stage with the name: " + stageName);
	}
	
	public virtual void EndCurrentStage()
	{
		if ( zenraviaHideObjects != null )
		{
			zenraviaHideObjects.SetActive( false);
		}
		
		if ( continueHideObjects != null )
		{
			continueHideObjects.SetActive( false);
		}
		
		if ( currentTutorial != null )
		{
			currentTutorial.ReEnableObjects();
		}
	}
	
	public virtual void Start()
	{
		if ( continueCallBack != null )
		{
			// Pressing continue hides only the continue overlay; the other overlay stays until
			// EndCurrentStage.
			continueCallBack.functionToCall = new AnonymousDelegate( ContinueButtonCallBack);
		}
	}
	
	private void SetUpSutorialScreen()
	{
		if ( currentTutorial != null )
		{
			if ( continueHideObjects != null )
			{
				continueHideObjects.SetActive( true);
			}
			
			if ( zenraviaHideObjects != null )
			{
				zenraviaHideObjects.SetActive( true);
			}
			
			SetUpArrow();
			// The step's text goes through Translator.GetText and is fitted between the left and
			// right markers.
			ChangeText( Translator.GetText( currentTutorial.text));
			currentTutorial.HideObjects();
		}
	}
	
	private void ChangeText( string tutorialString)
	{
		TextFormater.FitTextWithinWidth( tutorialString, tutorialTextMesh, tutorialTextLeft, tutorialTextRight);
	}
	
	public virtual void ContinueButtonCallBack()
	{
		if ( continueHideObjects != null )
		{
			continueHideObjects.SetActive( false);
		}
	}
	
	private void SetUpArrow()
	{
		if ( arrowManager != null && currentTutorial != null )
		{
			if ( currentTutorial.arrowLocation != null )
			{
				arrowManager.SetArrowLocation( currentTutorial.arrowLocation.position, currentTutorial.arrowPointsLeft);
			}
			else
			{
				arrowManager.HideArrow();
			}
		}
	}
	
	private void StartSingleFade( bool fadeOut, ObjectFadeManager fadeManager)
	{
		if ( fadeManager != null )
		{
			if ( fadeOut )
			{
				fadeManager.FadeOut();
			}
			else
			{
				fadeManager.FadeIn();
			}
		}
	}
}
