/*
 * LogoData holds the settings for one logo, and SplashScreenMultiLogo shows the logos one at a
 * time. For each logo, a setup frame activates it, a black block fades away, and the logo holds
 * for a set time or until its video stops. The block then fades back and the index advances. After
 * the last logo the WrightBrothers scene loads. The fade is tracked in seconds, and SetFadeAlpha
 * scales it by fadeTime into a 0 to 1 alpha.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class LogoData
{
	public GameObject logoObject;
	public Renderer logoImage;
	public MovieTexture logoVideo;
	
	public Material animationMatt;
	
	
	/// <summary>
	/// Hold time for still images; video logos instead hold until the movie stops playing.
	/// </summary>
	public float showImageForSeconds = 5f;
		
	public bool isVideo = false;
	public bool shouldFadeIn = true;
	public bool shouldFadeOut = true;
}

[Serializable]
public class SplashScreenMultiLogo : MonoBehaviour
{
	public Renderer fadeBlock;
	public float fadeTime = 1.5f;
	
	public LogoData[] logos = new LogoData[0];
	
	/// <summary>
	/// Index of the logo being shown. Once it passes the last logo, the next scene loads.
	/// </summary>
	private int currentIndex;
	private bool setUpDone;
	private bool fadeInDone;
	private float showImageTime;
	private bool fadeOutDone;	
	/// <summary>
	/// Counted in seconds, from fadeTime (fully black) down to 0 (clear). SetFadeAlpha turns it
	/// into an alpha.
	/// </summary>
	private float currentFadeVal = 1;
	
	private bool playingFullScreen;
	private string fullScreenVideoName = "selbera_logo_opening.normal800x480.mp4";
	
	public virtual void OnEnable()
	{
		SplashScreenMultiLogo is_void = this;
		// Starts fully black so the first logo fades in from black.
		this.currentFadeVal = this.fadeTime;
		is_void.SetFadeAlpha(this.currentFadeVal);
	}
	
	public virtual void Update()
	{
		
		SplashScreenMultiLogo is_void = this;
		// Also reached on the first frame when logos is empty.
		if (this.currentIndex >= this.logos.Length)
		{
			Application.LoadLevel("WrightBrothers");
			return;
		}
		
		if (!this.setUpDone)
		{
			// Every logoObject must be assigned. This frame only does setup and returns, so fading
			// starts on the next frame.
			for (int i = 0; i < this.logos.Length; i++)
			{
				this.logos[i].logoObject.SetActive(false);
			}
			
			this.logos[this.currentIndex].logoObject.SetActive(true);
			this.setUpDone = true;
			
			if (this.logos[this.currentIndex].isVideo && this.logos[this.currentIndex].logoVideo != null)
			{
				// Swaps in the animation material before the movie starts.
				this.logos[this.currentIndex].logoImage.material = this.logos[this.currentIndex].animationMatt;
				this.logos[this.currentIndex].logoVideo.Play();
			}
			
			return;
		}
		
		if (this.logos[this.currentIndex].isVideo)
		{
			if (!this.fadeInDone)
			{
				if (this.logos[this.currentIndex].shouldFadeIn)
				{
					this.currentFadeVal-=Time.deltaTime;
					if (this.currentFadeVal <= 0f)
					{
						this.currentFadeVal = 0f;
						this.showImageTime = 0f;
						this.fadeInDone = true;
						this.fadeOutDone = false;
					}
					
					is_void.SetFadeAlpha(this.currentFadeVal);
					return;
				}
				else
				{
					this.fadeInDone = true;
					this.showImageTime = 0f;
					this.currentFadeVal = 0f;
					is_void.SetFadeAlpha(0f);
					this.fadeOutDone = false;
				}
			}
			
			// Holds the logo while its movie plays; a missing video goes straight to the fade-out.
			if (this.logos[this.currentIndex].logoVideo != null && this.logos[this.currentIndex].logoVideo.isPlaying)
			{
				return;
			}
			
			if (!this.fadeOutDone)
			{
				if (this.logos[this.currentIndex].shouldFadeOut)
				{
					this.currentFadeVal+=Time.deltaTime;
					if (this.currentFadeVal >= this.fadeTime)
					{
						this.currentFadeVal = this.fadeTime;
						this.showImageTime = 0f;
						this.fadeInDone = false;
						this.fadeOutDone = true;
						// Advancing clears setUpDone so the next Update activates the following
						// logo.
						this.currentIndex++;
						this.setUpDone = false;
					}
					
					is_void.SetFadeAlpha(this.currentFadeVal);
				}
				else
				{
					this.fadeOutDone = true;
					this.fadeInDone = false;
					this.showImageTime = 0f;
					this.currentIndex++;
					this.setUpDone = false;
				}
			}
			
			return;
		}
		
		if (!this.fadeInDone)
		{
			if (this.logos[this.currentIndex].shouldFadeIn)
			{
				this.currentFadeVal-=Time.deltaTime;
				if (this.currentFadeVal <= 0f)
				{
					this.currentFadeVal = 0f;
					this.showImageTime = 0f;
					this.fadeInDone = true;
				}
				
				is_void.SetFadeAlpha(this.currentFadeVal);
				return;
			}
			else
			{
				this.fadeInDone = true;
				this.showImageTime = 0f;
				this.currentFadeVal = 0f;
				is_void.SetFadeAlpha(0f);
			}
		}
		
		// Once the hold time is reached, the block fades back to black and then the index
		// advances.
		if (this.showImageTime >= this.logos[this.currentIndex].showImageForSeconds)
		{
			if (!this.fadeOutDone)
			{
				if (this.logos[this.currentIndex].shouldFadeOut)
				{
					this.currentFadeVal+=Time.deltaTime;
					if (this.currentFadeVal >= this.fadeTime)
					{
						this.currentFadeVal = this.fadeTime;
						this.showImageTime = 0f;
						this.fadeInDone = false;
						this.fadeOutDone = true;
						this.currentIndex++;
						this.setUpDone = false;
					}
					
					is_void.SetFadeAlpha(this.currentFadeVal);
				}
				else
				{
					this.fadeOutDone = true;
					this.fadeInDone = false;
					this.showImageTime = 0f;
					this.currentIndex++;
					this.setUpDone = false;
				}
			}
		}
		else
		{
			this.fadeOutDone = false;
			this.showImageTime+=Time.deltaTime;
			if (this.showImageTime >= this.logos[this.currentIndex].showImageForSeconds)
			{
				this.fadeOutDone = false;
			}
		}
	}
	
	private IEnumerator PlayVideo (string videoName)
	{
		this.fullScreenVideoName = videoName;
		this.playingFullScreen = true;
		yield return StartCoroutine("PlayFullScreenVideo");
		this.playingFullScreen = false;
	}
	
	/// <summary>
	/// This build only logs that full-screen playback is unavailable.
	/// </summary>
	private void PlayFullScreenVideo ()
	{
		Debug.Log("Cannot play Full screen video on non iOS or Android platform");
	}
	
	private void SetFadeAlpha (float val)
	{
		// Maps seconds to alpha: with fadeTime 1.5, a value of 0.75 gives 0.5.
		val = 1f / this.fadeTime * val;
		val = Mathf.Clamp(val, 0f, 1f);
		if (this.fadeBlock != null)
		{
			if (val <= 0f)
			{
				// A fully clear block is deactivated rather than drawn at zero alpha.
				this.fadeBlock.gameObject.SetActive(false);
			}
			else
			{
				if (!this.fadeBlock.gameObject.active)
				{
					this.fadeBlock.gameObject.SetActive(true);
				}
				
				if (this.fadeBlock.material != null)
				{
					Color col = this.fadeBlock.material.color;
					col.a = val;
					this.fadeBlock.material.color = col;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
	
}
