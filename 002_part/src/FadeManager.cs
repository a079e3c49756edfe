/*
 * Fades a renderer's _Color alpha by moving currentFade between 0 and 1 at one unit per second and
 * applying Lerp(outAlpha, inAlpha, curve(currentFade)). SetUp jumps to the finished end of the
 * chosen direction, and StartFadeIn or StartFadeOut switch direction and clear done. Update then
 * advances until done, hiding the renderer when a fade out reaches 0.
 */
using UnityEngine;

[System.Serializable]
public class FadeManager : MonoBehaviour {
	
	public bool fadeIn = true;
	
	float currentFade = 1;
	
	public AnimationCurve curve;

	
	public Renderer targetRenderer;
	
	
	public Color colour = Color.black;
	
	public float inAlpha = 1;
	
	public float outAlpha = 0;
	
	public bool done = false;
	
	
	
	public void Start() 
	{
	}
	
	public void SetUp(bool faddedIn, float startAlpha, float endAlpha)
	{
		this.fadeIn = faddedIn;
		// endAlpha is stored as inAlpha and startAlpha as outAlpha, which matches the Lerp order
		// used in Update.
		inAlpha = endAlpha;
		outAlpha = startAlpha;
		done = false;
		
		
		
		// The fade starts at its finished end: 1 for in, 0 for out. Update therefore ends it
		// within two frames, and a fade out hides the renderer.
		if(fadeIn)
		{
			targetRenderer.enabled = true;
			currentFade = 1;
			
			float alpha = Mathf.Lerp(outAlpha,inAlpha,curve.Evaluate(currentFade));
			colour.a = alpha;
			targetRenderer.material.SetColor("_Color", colour);
			
			
		}
		else
		{
			targetRenderer.enabled = true;
			currentFade = 0;
			float alpha = Mathf.Lerp(outAlpha,inAlpha,curve.Evaluate(currentFade));
			colour.a = alpha;
			targetRenderer.material.SetColor("_Color", colour);
		}
	}
	
	public float GetCurrentFadeValue()
	{
		return currentFade;
	}
	
	public void StartFadeIn(float startAlpha, float endAlpha)
	{
		inAlpha = endAlpha;
		outAlpha = startAlpha;
		StartFadeIn();
	}
	
	public void StartFadeIn()
	{
		fadeIn = true;
		done = false;
	}
	
	public void StartFadeOut(float startAlpha, float endAlpha)
	{
		inAlpha = endAlpha;
		outAlpha = startAlpha;
		StartFadeOut();
	}
	
	public void StartFadeOut()
	{
		fadeIn = false;
		done = false;
	}
	
	public void Update() 
	{
		if(!fadeIn && !done)
		{
			if (currentFade <= 0)
			{
				targetRenderer.enabled = false;
				done = true;
			}
			else
			{
				currentFade -= Time.deltaTime;
			
				float alpha = Mathf.Lerp(outAlpha,inAlpha,curve.Evaluate(currentFade));
				colour.a = alpha;
				targetRenderer.material.SetColor("_Color", colour);
				done = false;
			}
		}
		else if(!done)
		{
			if(currentFade > 1)
			{
				//we are already done
				done = true;
			}
			else
			{
				targetRenderer.enabled = true;
				
				// Example: outAlpha 0, inAlpha 1 and a linear curve at currentFade 0.25 give an
				// alpha of 0.25.
				float alpha = Mathf.Lerp(outAlpha,inAlpha,curve.Evaluate(currentFade));
				colour.a = alpha;
				targetRenderer.material.SetColor("_Color", colour);
				
				currentFade += Time.deltaTime;
				done = false;
			}
			
		}
		else
		{
			done = true;
		}
		
	}
	
}
