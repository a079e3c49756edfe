/*
 * Tutorial step that, when it is not already allowed to show, becomes allowed after
 * showAfterSeconds of frame time. Once shown, it waits waitTimeBeforeContinue seconds, and then a
 * MenuNavOk or SHOOT press unpauses the game and completes the stage.
 */
using System;
using UnityEngine;


[Serializable]
public class ButtonAfterTimeTutorialStage : BaseTutorialStage
{
    public float waitTimeBeforeContinue;
    public float showAfterSeconds;

    private float currentTime;

    public ButtonAfterTimeTutorialStage()
    {
        waitTimeBeforeContinue = 2.0f;
        showAfterSeconds = 5.0f;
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
            // Counts down from 2.0 s by default, and input is ignored until the value drops below
            // zero.
            if (waitTimeBeforeContinue >= 0)
                waitTimeBeforeContinue -= Time.deltaTime;

            if(waitTimeBeforeContinue < 0)
            {
                if(BindingTest.ButtonDownGet(InputRequest.MenuNavOk) ||
		                BindingTest.ButtonDownGet(InputRequest.SHOOT))
                {
                    ButtonPressed();
                }
            }

        }
        else if (!allowDisplayingScreen)
        {
            // With the 5 s default, the flag flips after about 5 s; base.Update has already run
            // this frame, so the screen appears on the next frame.
            currentTime += Time.deltaTime;
            if(currentTime > showAfterSeconds)
            {
                allowDisplayingScreen = true;
            }
        }

    }



    public override void ButtonPressed()
    {
        if (tutorialManager != null)
        {
            tutorialManager.UnpauseGame();
            // Destroys this stage's object and loads the next stage.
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
