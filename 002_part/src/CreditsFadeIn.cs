/*
 * Plays the intro to the credits as a timed state machine over CreditsState. The fade block fades
 * out to reveal the memory object, holds for memoryWaitTime, and fades back in. It then swaps the
 * memory object for the credits objects, fades out again and stops in DONE. currentTime counts
 * down during fade-outs and up during fade-ins, and UpdateFade writes currentFadeVal into the
 * block's alpha.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;

[Serializable]
public class CreditsFadeIn : MonoBehaviour
{
    public float fadeTime = 1.5f;
    public float memoryWaitTime = 3f;
    public Renderer fadeBlock;
    public GameObject lovingMemoryObject;
    public GameObject creditsRoot;
    public GameObject creditsManager;

    private CreditsState currentState = CreditsState.MEMORY_IN;
    /// <summary>
    /// Starts at 1 so the block is fully opaque until the first fade step.
    /// </summary>
    private float currentFadeVal = 1;
    private float currentTime;

    /// <summary>
    /// Restarts the sequence at MEMORY_IN. The three objects are toggled only when all references
    /// are set, and currentFadeVal keeps its old value until the next Update recomputes it.
    /// </summary>
    public virtual void ResetCredits()
    {
        currentTime = fadeTime;
        currentState = CreditsState.MEMORY_IN;

        if ((lovingMemoryObject != null) && (creditsRoot != null) && (creditsManager != null))
        {
            lovingMemoryObject.SetActive(true);
            creditsRoot.SetActive(false);
            creditsManager.SetActive(false);
        }
    }

    public virtual void Start()
    {
        currentTime = fadeTime;
    }

    public virtual void Update()
    {
        CreditsFadeIn tempThis;

        tempThis = this;
        switch (currentState)
        {
            case CreditsState.MEMORY_IN:
                currentTime -= Time.deltaTime;
                // The fade equals currentTime / fadeTime; with fadeTime 1.5, after 0.75 seconds
                // currentTime is 0.75 and the fade is 0.5.
                currentFadeVal = (float)(1 / fadeTime) * currentTime;

                // Clamped to 0, and the timer is reset so MEMORY_WAIT counts up from zero.
                if (currentFadeVal <= 0)
                {
                    currentFadeVal = 0;
                    currentState = CreditsState.MEMORY_WAIT;
                    currentTime = 0;
                }
                tempThis.UpdateFade();
                break;
            case CreditsState.MEMORY_WAIT:
                {
                    currentTime += Time.deltaTime;
                    if (currentTime >= memoryWaitTime)
                    {
                        currentState = CreditsState.MEMORY_OUT;
                        currentTime = 0;
                    }
                    break;
                }
            case CreditsState.MEMORY_OUT:
                {
                    {
                        currentTime += Time.deltaTime;
                        // Counts up from 0, so the block goes from transparent back to opaque.
                        currentFadeVal = (float)(1 / fadeTime) * currentTime;

                        if (currentFadeVal >= 1)
                        {
                            currentFadeVal = 1;
                            currentState = CreditsState.CREDITS_IN;
                            // currentTime is reset to fadeTime so CREDITS_IN counts down through a
                            // full fade, and the objects are swapped while the block fully covers
                            // the view.
                            currentTime = fadeTime;

                            lovingMemoryObject.active = false;
                            creditsRoot.active = true;
                            creditsManager.active = true;
                        }
                        tempThis.UpdateFade();
                    }
                    break;
                }
            case CreditsState.CREDITS_IN:
                {
                    currentTime -= Time.deltaTime;
                    currentFadeVal = (float)(1 / fadeTime) * currentTime;

                    if (currentFadeVal <= 0)
                    {
                        currentFadeVal = 0;
                        currentState = CreditsState.DONE;
                        currentTime = 0;
                    }
                    tempThis.UpdateFade();
                    break;
                }
            case CreditsState.DONE:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Turns the block off once it is fully transparent instead of drawing it at alpha 0. Otherwise
    /// it turns the block on and copies currentFadeVal into its material alpha.
    /// </summary>
    private void UpdateFade()
    {
        if (fadeBlock == null)
            return;

        if (currentFadeVal <= 0)
        {
            if (fadeBlock.active)
                fadeBlock.active = false;
        }
        else
        {
            if (!fadeBlock.active)
                fadeBlock.active = true;

            float tempAlpha = currentFadeVal;
            Color tempColour = fadeBlock.renderer.material.color;
            tempColour.a = tempAlpha;

            fadeBlock.renderer.material.color = tempColour;
        }
    }

    public virtual void Main()
    {
    }
}
