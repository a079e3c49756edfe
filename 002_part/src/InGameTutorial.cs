/*
 * Drives the in-game tutorial by cloning the prefabs in tutorialStages one at a time under this
 * object. Each stage calls back here to pause the game, fetch text, unpause and report completion.
 * Pausing goes to whichever game manager is assigned, checking bomb-strafe first and dogfight
 * second.
 */
using UnityEngine;
using Boo.Lang.Runtime;

public class InGameTutorial : MonoBehaviour 
{
	public GameManager bombStrafeGameManager;
	public DogfightController dogFightGameManager;
	public TutorialTextManager textManager;

	public BaseTutorialStage[] tutorialStages;

	public bool debugMode;	// for going into tutorial's in without having to go through the menus

	private BaseTutorialStage currentStage;
	/// <summary>
	/// Index of the next prefab to load; it is never reset, so it only moves forward.
	/// </summary>
	private int currentStageIndex;

	public InGameTutorial()
	{
		tutorialStages = new BaseTutorialStage[0];
	}

	 public virtual void OnEnable()
	 {
        print ("TUTORIAL-"+ZenraviaScenes.TutorialEngaged);
        debugMode=false;	  	

			if(debugMode) {
                   Translator.LoadIntoMemoryText();
            }
            // OnEnable runs on every enable, and because currentStageIndex persists, a re-enable
            // loads the next unplayed stage.
            if(ZenraviaScenes.TutorialEngaged || debugMode)
                    StartTutorial();

	}

	public virtual GameObject GetTutorialText(string textID)
	{
		if(textManager != null)
		{
			return textManager.GetTextData(textID);
		}
		return null;
	}

	void StartTutorial()
	{
		LoadNextStage();
	}

	public virtual void TutorialStageCompleted()
	{	
		if(currentStage != null)
		{
			// Destroy is deferred to the end of the frame, so the finished stage's object still
			// exists while the next one is created.
			Destroy(currentStage.gameObject);
			LoadNextStage();
		}
	}

	public virtual void RepeateTutorialStage()
	{
	}

	public virtual bool GetGamePaused()
	{
		// The bomb-strafe manager takes precedence; if both managers are set, the dogfight state
		// is never consulted.
		if(bombStrafeGameManager != null)
		{
			return (bombStrafeGameManager.GetGameState() == GameState.TUTORIAL_PAUSE);
		}
		else if(dogFightGameManager != null)
		{
			return (DogfightController.OutputState == OutputStates.TutorialPause);
		}
		return false;
	}
	
	public virtual bool PauseGame()
	{
		// Returns false when the game is already in tutorial pause or the dogfight is not in
		// GamePlaying; the stages treat that as a failed pause and retry.
		if(bombStrafeGameManager != null && bombStrafeGameManager.GetGameState() !=
		   GameState.TUTORIAL_PAUSE)
			return bombStrafeGameManager.StartTutorialPause();
		else if(dogFightGameManager != null && DogfightController.OutputState ==
		        OutputStates.GamePlaying)
		{
			DogfightController.OutputState = OutputStates.TutorialPause;
			// The dogfight pause freezes scaled time, and UnpauseGame sets timeScale back to 1.
			Time.timeScale = 0.0f;
			return true;
		}	
		return false;
	}
	
	public virtual void UnpauseGame()
	{
		// If both managers are set, both are unpaused.
		if(bombStrafeGameManager != null)
			bombStrafeGameManager.EndTutorialPause();	
		if(dogFightGameManager != null)
		{
			DogfightController.OutputState = OutputStates.GamePlaying;
			Time.timeScale = 1.0f;
		}
	}

	void LoadNextStage()
	{
		if(tutorialStages.Length > currentStageIndex)
		{
			// A null slot stops the sequence: the index is not advanced and no stage is created.
			if(tutorialStages[currentStageIndex] != null)
			{
				currentStage = LoadTutorialStage(tutorialStages[currentStageIndex]);
				currentStageIndex++;
			}
		}
	}

	BaseTutorialStage LoadTutorialStage(BaseTutorialStage stage)
	{
		BaseTutorialStage newStage = null;
		if(stage != null)
		{
			newStage = GameObject.Instantiate(stage) as BaseTutorialStage;
			if(newStage != null)
			{
				// Assigned right after Instantiate and before the clone's Start runs, so the
				// clone's first display check already sees the manager.
				newStage.tutorialManager = this;
				newStage.transform.parent = this.transform;
				newStage.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			}
		}
		return newStage;
	} 	
}
