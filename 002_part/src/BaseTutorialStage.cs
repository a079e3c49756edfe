/*
 * Base behaviour for one tutorial step. Every frame until it is shown, it asks its InGameTutorial
 * to pause the game, and once the pause succeeds it activates its visible root. Subclasses decide
 * when allowDisplayingScreen becomes true and how the completion input is read. InGameTutorial
 * assigns tutorialManager after it instantiates the stage.
 */
using System;
using UnityEngine;

[Serializable]
public class BaseTutorialStage : MonoBehaviour
{
    public InGameTutorial tutorialManager;
    public GameObject visibleTutorialRoot;
    public bool allowDisplayingScreen;

    protected bool startPauseFailed;
    protected bool tutorialVisible;

    public BaseTutorialStage()
    {
    }

    private void CheckToDisplayTutorial()
    {
        if (tutorialVisible || tutorialManager == null)
            return;

        if (allowDisplayingScreen)
        {
            // A false return leaves tutorialVisible false, so the pause is tried again on the next
            // frame until it succeeds.
            startPauseFailed = !tutorialManager.PauseGame();
            if (!startPauseFailed)
            {
                ShowTutorialStage();
            }
        }
    }

    public virtual void Start()
    {
        CheckToDisplayTutorial();
    }

    public virtual void Update()
    {
        CheckToDisplayTutorial();
    }

    public virtual GameObject GetTutorialText(string textID, Transform leftPos, Transform rightPos)
    {
        if (tutorialManager != null && leftPos != null && rightPos != null && tutorialManager.textManager != null)
        {
            // The anchors stay set on the shared text manager after this call, for any later
            // request that uses them.
            tutorialManager.textManager.rightPos = rightPos;
            tutorialManager.textManager.leftPos = leftPos;
        }
        return GetTutorialText(textID);
    }

    public virtual GameObject GetTutorialText(string textID)
    {
        if (tutorialManager != null)
        {
            return tutorialManager.GetTutorialText(textID);
        }
        return null;
    }

    public virtual void ShowTutorialStage()
    {
        // Guarded so the root is activated only once; tutorialVisible also stops
        // CheckToDisplayTutorial from pausing again.
        if (visibleTutorialRoot != null && !tutorialVisible)
        {
            visibleTutorialRoot.SetActive(true);
            tutorialVisible = true;
        }
    }

    public virtual void ButtonPressed()
    {
        Debug.Log("DO NOT CALL THIS BUTTONPRESSED");
    }
}
