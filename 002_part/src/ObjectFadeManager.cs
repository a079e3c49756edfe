/*
 * Fades a renderer's material alpha in or out over fadeTime seconds: FadeIn or FadeOut sets a
 * state that Update advances each frame until it returns to WAIT and fires the matching callback.
 * Fades always span alpha 0 to 1; fadeOutAlphaValue and fadeInAlphaValue only set the starting
 * alpha in Start.
 */
using UnityEngine;

[System.Serializable]
public class ObjectFadeManager : MonoBehaviour 
{
	public Boo.Lang.ICallable  	fadeOutCallBack;
	public Boo.Lang.ICallable 	fadeInCallBack;
	
	public bool  	 startFadedOut;
	public Renderer  targetRenderer;
	public float 	 fadeOutAlphaValue;
	public float 	 fadeInAlphaValue = 1;
	
	public float	 fadeTime = 5;

	//###################### Private Variables
	private float  		currentAlphaValue = 1;
	private float		currentFadeTime = 1;
	
	private FadeState	fadeState 		= FadeState.WAIT;

	public virtual void FadeOut()
	{
		fadeState 	= FadeState.OUT;
		// Starts the timer where the current alpha already is, e.g. fadeTime 4 and alpha 0.25 give
		// 3, and InverseLerp(4,0,3) yields 0.25 again.
		currentFadeTime = Mathf.Lerp(fadeTime, 0, currentAlphaValue);
	}
	
	public virtual void FadeIn()
	{
		fadeState 	= FadeState.IN;
		currentFadeTime = Mathf.Lerp(0, fadeTime, currentAlphaValue);
	}
	
	public virtual void Start()
	{
		
		fadeOutAlphaValue = Mathf.Clamp01( fadeOutAlphaValue );
		fadeInAlphaValue = Mathf.Clamp01( fadeInAlphaValue );
		
		if(startFadedOut)
		{
			SetAlpha( fadeOutAlphaValue );
			currentAlphaValue = fadeOutAlphaValue;
		}
		else
		{
			SetAlpha( fadeInAlphaValue );
			currentAlphaValue = fadeInAlphaValue;
		}
	}
	
	public virtual void Update()
	{
		if(fadeState == FadeState.WAIT)
			return;
		
		if(fadeState == FadeState.IN)
		{
			currentFadeTime += Time.deltaTime;
			
			if(currentFadeTime >= fadeTime)
			{
				currentFadeTime = fadeTime;
				fadeState 		= FadeState.WAIT;
				// The callback runs before this frame's final alpha is computed and applied.
				if(fadeInCallBack != null)			fadeInCallBack.Call(new object[0]);
			}
			
			currentAlphaValue = Mathf.InverseLerp(0, fadeTime, currentFadeTime);
		}
		else if(fadeState == FadeState.OUT)
		{
			currentFadeTime += Time.deltaTime;
			
			if(currentFadeTime >= fadeTime)
			{
				currentFadeTime = fadeTime;
				fadeState 		= FadeState.WAIT;
				if(fadeOutCallBack != null)			fadeOutCallBack.Call(new object[0]);
			}
			
			currentAlphaValue = Mathf.InverseLerp(fadeTime, 0, currentFadeTime);
		}
		
		SetAlpha(currentAlphaValue);
		
	}
	
	/** UTILITY  FUNCTIONS **/ 
	
	private void SetAlpha(float val)
	{
		val = Mathf.Clamp01(val);
		
		if(targetRenderer != null)
		{
			// An alpha of zero deactivates the renderer's GameObject and any higher value
			// reactivates it; only the colour's alpha is replaced.
			if(val <= 0)	targetRenderer.gameObject.SetActive(false);
			else if(!targetRenderer.gameObject.active)	targetRenderer.gameObject.SetActive(true);
			
			if(targetRenderer.material != null && targetRenderer.material.color != null)
				targetRenderer.material.color = new Color(targetRenderer.material.color.r,targetRenderer.material.color.g,targetRenderer.material.color.b, val);
		}
	}
}
