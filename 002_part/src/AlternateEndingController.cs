/*
 * Runs an ending sequence as two state machines, both advanced in Update each frame. The first
 * fades a full-screen black block renderer in and out to move from the opening to the poppy screen
 * and then to the exit scene. The second fades quote text out, swaps in a translated quote, and
 * fades it back in. ChangeQuote drives the text machine and SwitchToPoppy starts the poppy
 * transition. Both block fades share currentFadeTimeBlock, which each transition resets. A
 * confirm, shoot or cancel press skips to the final fade-out, which loads the cutscene viewer or
 * the credits.
 */
using System;
using UnityEngine;

[Serializable]
public class AlternateEndingController : MonoBehaviour
{
	
	
	
	/// <summary>
	/// Translation keys, not display strings: TextSwap passes the selected entry through
	/// Translator.GetText before showing it.
	/// </summary>
	public string[] quoteText = new string[0];
	public TextMesh targetText;
	/// <summary>
	/// Left and right bounds for wrapping the quote. The text is fitted between them only when both
	/// are assigned; otherwise it is set unwrapped.
	/// </summary>
	public Transform targetTextAreaLeft;
	public Transform targetTextAreaRight;
	
	public float textFadeTime = 1f;
	public float fadeBlockTime = 1f;
	public Renderer fadeBlockRenderer;
	public GameObject poppyRoot;
	
	public float poppyTextStartFadeTime = 1f;
	public float poppyTextFadeTime = 1f;
	public TextMesh[] poppyQuoteText = new TextMesh[0];
	
	public float poppyImageStartFadeTime = 1f;
	public float poppyImageFadeTime = 1f;
	public Renderer[] poppyImages = new Renderer[0];
	
	public float poppyFadeOutTime = 10f;
	
	private float currentPoppyTime;
	
	private float currentFadeTimeBlock;
	private float currentFadeTimeText;
	
	/// <summary>
	/// Index into quoteText chosen by ChangeQuote. A value of -1, or any other out-of-range value,
	/// makes TextSwap leave the text hidden.
	/// </summary>
	private int targetTextIndex = -1;
	
	/// <summary>
	/// Starts with no quote shown, so the first ChangeQuote goes straight to the swap with no
	/// fade-out.
	/// </summary>
	private EndingTextState currStateText = EndingTextState.WAIT_OUT;
	private EndingState currState = EndingState.FADE_IN_START;
	
	public virtual void Update ()
	{
		AlternateEndingController is_void = this;
		BindingTest.UpdateButtonBits();
		
		// Any of these presses jumps to the final fade-out. The block timer is not reset here. If
		// an earlier fade has already run it up to fadeBlockTime, the screen snaps to black and
		// the next scene loads in this same frame.
		if (BindingTest.ButtonDownGet(InputRequest.MenuNavOk) ||
			BindingTest.ButtonDownGet(InputRequest.SHOOT) ||
		 	BindingTest.ButtonDownGet(InputRequest.MenuNavCancel))
			this.currState = EndingState.FADE_OUT_END;
		
		// Both state machines stop while targetText is unassigned, and that includes the black
		// block fades.
		if (this.targetText == null)
		{
			return;
		}
		
		switch (this.currState)
		{
			case EndingState.FADE_IN_START:
			{
				is_void.FadeInBlock();
				break;
			}
			case EndingState.FADE_OUT_POPPY:
			{
				is_void.FadeOutBlock();
				break;
			}
			case EndingState.FADE_IN_POPPY:
			{
				is_void.FadeInBlock();
				break;
			}
			case EndingState.POPPY_UPDATE:
			{
				is_void.PoppyUpdate();
				break;
			}
			case EndingState.FADE_OUT_END:
				{
				is_void.FadeOutBlock();
				break;
			}
			default:
			{
				break;
			}
		}
		
		switch (this.currStateText)
		{
			case EndingTextState.TEXT_IN:
			{
				is_void.TextFadeIn();
				break;
			}
			case EndingTextState.TEXT_OUT:
			{
				is_void.TextFadeOut();
				break;
			}
			case EndingTextState.TEXT_SWAP:
			{
				is_void.TextSwap();
				break;
			}
			default:
			{
				break;
			}
		}
		
		
	}
	
	public virtual void SwitchToPoppy ()
	{
		this.currState = EndingState.FADE_OUT_POPPY;
		this.currentFadeTimeBlock = 0f;
	}
	
	/// <summary>
	/// Reveals the poppy screen on a timer. The timer is advanced after the checks, so the first
	/// frame sees zero.
	/// </summary>
	private void PoppyUpdate ()
	{
		if (this.currentPoppyTime > this.poppyTextStartFadeTime &&
			this.currentPoppyTime < (this.poppyTextStartFadeTime + this.poppyTextFadeTime) )
		{
			// Alpha is the fraction of the text window that has elapsed. With a start of 1 and a
			// fade of 2, a timer of 2 gives (2-1)/2 = 0.5.
			float val = Mathf.InverseLerp(0f, this.poppyTextFadeTime, this.currentPoppyTime -  this.poppyTextStartFadeTime);
			
			for (int i = 0; i < this.poppyQuoteText.Length; i++)
			{
				if (this.poppyQuoteText[i]  != null)
				{
					Color col = this.poppyQuoteText[i].color;
					col.a = val;
					this.poppyQuoteText[i].color = col;
				}
			}
		}
		
		if (this.currentPoppyTime > this.poppyImageStartFadeTime &&
			this.currentPoppyTime < (this.poppyImageStartFadeTime + this.poppyImageFadeTime) )
		{
			float val = Mathf.InverseLerp(0f, this.poppyImageFadeTime, this.currentPoppyTime -  this.poppyImageStartFadeTime);
			
			for (int i = 0; i < this.poppyImages.Length; i++)
			{
				if (this.poppyImages[i]  != null)
				{
					Color col = this.poppyImages[i].material.color;
					col.a = val;
					this.poppyImages[i].material.color = col;
				}
			}
		}
		
		// Hands over to the final fade-out, with the block timer reset so that fade runs for the
		// full fadeBlockTime.
		if (this.currentPoppyTime > this.poppyFadeOutTime)
		{
			this.currState = EndingState.FADE_OUT_END;
			this.currentFadeTimeBlock = 0f;
		}
		
		this.currentPoppyTime+=Time.deltaTime;
	}
	
	/// <summary>
	/// Lowers the black block's alpha from 1 to 0 over fadeBlockTime. With fadeBlockTime 2 and 0.5
	/// s elapsed, alpha is 1 - 0.25 = 0.75. On completion alpha settles at 0, and the state moves
	/// to WAIT or POPPY_UPDATE depending on which fade-in was running.
	/// </summary>
	private void FadeInBlock ()
	{
		AlternateEndingController is_void = this;
		this.currentFadeTimeBlock+=Time.deltaTime;
		if (this.currentFadeTimeBlock >= this.fadeBlockTime)
		{
			if (this.currState == EndingState.FADE_IN_START)
			{
				is_void.SetBalckOutFade(0f);
				this.currState = EndingState.WAIT;
			}
			else
			if (this.currState == EndingState.FADE_IN_POPPY)
			{
				is_void.SetBalckOutFade(0f);
				this.currState = EndingState.POPPY_UPDATE;
			}
		}
		else
		if (this.currentFadeTimeBlock < this.fadeBlockTime)
		{
			float v = Mathf.InverseLerp(0f, this.fadeBlockTime, this.currentFadeTimeBlock);
			is_void.SetBalckOutFade(1f - v);
		}
	}
	
	/// <summary>
	/// Raises the block's alpha from 0 to 1 over fadeBlockTime, then acts on the state that started
	/// the fade.
	/// </summary>
	private void FadeOutBlock ()
	{
		bool is_true = true;
		AlternateEndingController is_void = this;
		this.currentFadeTimeBlock+=Time.deltaTime;
		if (this.currentFadeTimeBlock >= this.fadeBlockTime)
		{
			if (this.currState == EndingState.FADE_OUT_POPPY)
			{
				is_void.SetBalckOutFade(1f);
				this.currState = EndingState.FADE_IN_POPPY;
				// The timer is reset so the following poppy fade-in starts from zero. poppyRoot is
				// used without a null check, so it must be assigned.
				this.currentFadeTimeBlock = 0f;
				this.poppyRoot.SetActive(true);
			}
			else
			if (this.currState == EndingState.FADE_OUT_END)
			{
				is_void.SetBalckOutFade(1f);
				this.currState = EndingState.WAIT;
				
				// Leaves through the cutscene viewer when CSshortcut.DebugCutscene is set, and
				// through the credits otherwise.
				if (CSshortcut.DebugCutscene == is_true)
				{
					LoadingScript.LoadLevel("ViewCutscenes");
				}
				else
				{
					LoadingScript.LoadLevel("Credits");	
				}
			}
		}
		else
		{
			float v = Mathf.InverseLerp(0f, this.fadeBlockTime, this.currentFadeTimeBlock);
			is_void.SetBalckOutFade(v);
		}
	}
	
	private void SwitchSceneView ()
	{
	}
	
	/// <summary>
	/// Runs for a single frame. It sets the new quote while the text is invisible and then starts
	/// its fade-in, or returns to WAIT_OUT when the index is invalid.
	/// </summary>
	private void TextSwap ()
	{
		if (this.targetTextIndex >= 0 && this.targetTextIndex < this.quoteText.Length)
		{
			if (this.targetTextAreaLeft != null && this.targetTextAreaRight != null)
			{
				TextFormater.FitTextWithinWidth(Translator.GetText(this.quoteText[this.targetTextIndex]), this.targetText, 
				                                    this.targetTextAreaLeft, this.targetTextAreaRight);
			}
			else
			{
				this.targetText.text = Translator.GetText(this.quoteText[this.targetTextIndex]);
			}
			
			this.currStateText = EndingTextState.TEXT_IN;
		}
		else
		{
			this.currStateText = EndingTextState.WAIT_OUT;
		}
	}
	
	/// <summary>
	/// Only the alpha changes; the material's colour channels are kept.
	/// </summary>
	private void SetBalckOutFade (float val)
	{
		if (this.fadeBlockRenderer != null)
		{
			Color col = this.fadeBlockRenderer.material.color;
			col.a = val;
			this.fadeBlockRenderer.material.color = col;
		}
	}
	
	/// <summary>
	/// Fades the quote in. On completion alpha is forced to exactly 1 and the timer is cleared for
	/// the next fade.
	/// </summary>
	private void TextFadeIn ()
	{
		AlternateEndingController is_void = this;
		this.currentFadeTimeText+=Time.deltaTime;
		if (this.currentFadeTimeText >= this.textFadeTime)
		{
			this.currStateText = EndingTextState.WAIT_IN;
			is_void.SetTextFadeValue(1f);
			this.currentFadeTimeText = 0f;
		}
		else
		{
			float v = Mathf.InverseLerp(0f, (float) 1, this.currentFadeTimeText);
			is_void.SetTextFadeValue(v);
		}
	}
	
	private void TextFadeOut ()
	{
		AlternateEndingController is_void = this;
		this.currentFadeTimeText+=Time.deltaTime;
		if (this.currentFadeTimeText >= this.textFadeTime)
		{
			this.currStateText = EndingTextState.TEXT_SWAP;
			is_void.SetTextFadeValue(0f);
			this.currentFadeTimeText = 0f;
		}
		else
		{
			float v = Mathf.InverseLerp(0f, (float) 1, this.currentFadeTimeText);
			is_void.SetTextFadeValue(1f - v);
		}
	}
	
	private void SetTextFadeValue (float val)
	{
		Color col = this.targetText.color;
		col.a = val;
		this.targetText.color = col;
	}
	
	/// <summary>
	/// Negative indexes pass through and end up hiding the quote; indexes past the end are ignored.
	/// </summary>
	public virtual void ChangeQuote (int index)
	{
		if (index < 0)
		{
		}
		else
		{
			if (index >= this.quoteText.Length)
			{
				return;
			}
		}
		
		this.targetTextIndex = index;
		
		// A quote that is already visible or fading fades out first. If this is called mid
		// fade-in, the timer reset makes alpha jump to 1 and fade down from there.
		if (this.currStateText == EndingTextState.WAIT_OUT)
		{
			this.currStateText = EndingTextState.TEXT_SWAP;
		}
		else
		{
			this.currStateText = EndingTextState.TEXT_OUT;
		}
		
		this.currentFadeTimeText = 0f;
	}
	
	public virtual void Main ()
	{
	}
	
	
}
