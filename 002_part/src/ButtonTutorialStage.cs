/*
 * Tutorial step that shows as soon as allowDisplayingScreen is set and the pause succeeds. After
 * waitTimeBeforeContinue seconds, a MenuNavOk, SHOOT or mobileSkip press unpauses the game and
 * passes control to the next stage.
 */
using System;
using UnityEngine;


[Serializable]
public class ButtonTutorialStage : BaseTutorialStage
{
    public float waitTimeBeforeContinue;

    public ButtonTutorialStage()
    {
        waitTimeBeforeContinue = 2.0f;
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
        if (tutorialVisible)
        {
            if (waitTimeBeforeContinue >= 0)
                waitTimeBeforeContinue -= Time.deltaTime;

            if(waitTimeBeforeContinue < 0)
            {
                // Unlike the other button stages, this one also accepts mobileSkip.
                if(BindingTest.ButtonDownGet(InputRequest.MenuNavOk) ||
		                BindingTest.ButtonDownGet(InputRequest.SHOOT) ||
		                BindingTest.ButtonDownGet(InputRequest.mobileSkip))
                {
                    ButtonPressed();
                }
            }

        }

    }

    public override void ButtonPressed() {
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
}
