using UnityEngine;

/// <summary>
/// The film-grain screen that covers a strafing or bombing level while its intro or ending text
/// shows. ShowGrainScreen fades it in or out over fadeTime seconds and calls FadeinCallBack or
/// FadeOutCallBack when that fade ends; GetCurrentFadeVar runs from 0 (hidden) to 1 (shown).
/// </summary>
[System.Serializable]
public class FilgrainController : MonoBehaviour {

	public TextMesh overlayText;
	public float fadeTime = 1;

	public BasicDelegates.BlankDelegate FadeinCallBack;
	public BasicDelegates.BlankDelegate FadeOutCallBack;

	float currentFade = 0;
	bool grainShown = false;
	bool overlayShown = false;

	public void ShowGrainScreen(bool show)
	{
		grainShown = show;
	}

	public void SetText(string text)
	{
		if(overlayText != null)
			overlayText.text = text;
	}

	/// <summary>
	/// The text shows only while the overlay is up; taking it down fades the grain screen out.
	/// </summary>
	public void ShowingOverlay(bool showing)
	{
		overlayShown = showing;
		if(!showing)
			ShowGrainScreen(false);
	}

	public float GetCurrentFadeVar()
	{
		return currentFade;
	}

	/// <summary>
	/// A callback runs only when a fade reaches its end, so asking for the state already reached
	/// calls nothing.
	/// </summary>
	public void Update()
	{
		float target = grainShown ? 1 : 0;
		bool fading = currentFade != target;
		currentFade = Mathf.MoveTowards(currentFade, target, Time.deltaTime / fadeTime);

		if(overlayText != null)
		{
			Color textColour = overlayText.color;
			textColour.a = overlayShown ? currentFade : 0;
			overlayText.color = textColour;
		}

		if(fading && currentFade == target)
		{
			if(grainShown)
			{
				if(FadeinCallBack != null)
					FadeinCallBack();
			}
			else if(FadeOutCallBack != null)
				FadeOutCallBack();
		}
	}
}
