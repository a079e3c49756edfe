/*
 * Tutorial step triggered by level progress. It stays hidden until the LevelBlockManager's
 * blockOffset.z drops below showStageAfter, and then it pauses the game and shows itself. After
 * waitTimeBeforeContinue seconds, a MenuNavOk or SHOOT press unpauses the game and completes the
 * stage.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonAtWorldPosTutorialStage : BaseTutorialStage
{
    public float showStageAfter;
    public float waitTimeBeforeContinue;

    private LevelBlockManager blockManager;

    public ButtonAtWorldPosTutorialStage()
    {
        showStageAfter = -30;
        waitTimeBeforeContinue = 2.0f;
    }

    public override void Start()
    {
        //disable for 1st encounter
        allowDisplayingScreen = false;

        GetGameManager();
        base.Start();
    }

    public override void Update()
    {
        base.Update();
        GetGameManager();
        if(blockManager != null)
        {
            // With the default of -30, an offset of exactly -30 does not trigger but -30.5 does;
            // base.Update picks up the flag on the next frame.
            if (blockManager.blockOffset.z < showStageAfter)
            {
                allowDisplayingScreen = true;
            }
        }
        if (tutorialVisible)
        {
            if (waitTimeBeforeContinue >= 0)
                waitTimeBeforeContinue -= Time.deltaTime;

            // Input is accepted only after the 2.0 s default countdown that starts once the stage
            // is visible.
            if (waitTimeBeforeContinue < 0)
            {
                if (BindingTest.ButtonDownGet(InputRequest.MenuNavOk) ||
		                BindingTest.ButtonDownGet(InputRequest.SHOOT))
                {
                    ButtonPressed();
                }
            }
        }
    }

    public override void ButtonPressed()
    {
        if (tutorialManager != null)
        {
            tutorialManager.UnpauseGame();
            tutorialManager.TutorialStageCompleted();
        }
    }

    public override void ShowTutorialStage()
    {
        base.ShowTutorialStage();
        if (tutorialManager != null)
        {
            tutorialManager.PauseGame();
        }
    }

    private void GetGameManager()
    {
        // Retried on every call until GetInstance returns non-null, so a manager that appears
        // after Start is still found.
        if(blockManager == null)
        {
            blockManager = LevelBlockManager.GetInstance();
        }
    }
}
