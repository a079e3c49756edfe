/*
 * Runs the menu screens as a per-frame state machine that fades a covering image in and out around
 * each change. ChangeMenu and StartCallBackFade only record a target and enter a fading-out state.
 * Update then raises the fade, swaps menus or runs the callback while fully covered, and fades
 * back down to SHOWING. A short history of visited names lets actions find the most recent menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MobileMenuManager : MonoBehaviour
{
	/// <summary>
	/// Chooses which menu Start opens; being static it keeps its value across scene loads.
	/// </summary>
	[NonSerialized]
	public static string loadMenu = "Flight School";
	
	public bool test;
	public string testName = string.Empty;
	
	public GameObject fadeRoot;
	public Renderer fadeImage;
	public float fadeTime = 1;
	private float currentFadetime;
	
	public Renderer backgroundImageRenderer;
	public ScaleToCamera backgroundScaler;
	
	public List<MobileMenuHandle> menuHandlers = new List<MobileMenuHandle> ();
	
	/// <summary>
	/// Begins in SWITCHING so the first Update starts the menu chosen in Start and fades in, with
	/// no menu to end.
	/// </summary>
	private CurrentMenuState menuState = CurrentMenuState.SWITCHING;
	
	private MobileMenuHandle currentMenu;
	private MobileMenuHandle nextMenu;
	private Boo.Lang.ICallable callbackFunction;
	
	public bool mobileTesting;
	
	public List<string> menuHistory = new List<string> ();
	
	public GameObject tutorialRoot;
	
	public MobileMenuTutorialManager tutorialManager;
	
	public virtual bool ChangeMenu( string menuName)
	{
		// Requests made during a fade or switch return false, so a transition cannot be
		// interrupted.
		if ( menuState != CurrentMenuState.SHOWING )
		{
			return false;
		}
		
		nextMenu = FindLevelFromName( menuName);
		if ( nextMenu == null )
		{
			return false;
		}
		
		currentFadetime = 0;
		menuState = CurrentMenuState.FADING_OUT;
		
		AddItemToMenuHistory( menuName);
		
		return true;
	}
	
	public virtual bool StartCallBackFade( Boo.Lang.ICallable callbackFun)
	{
		// Unlike ChangeMenu, this ignores the current state, restarts the fade from zero and
		// always returns false.
		callbackFunction = callbackFun;
		currentFadetime = 0;
		menuState = CurrentMenuState.CALL_BACK_FADE_OUT;
		return false;
	}
	
	public virtual void Start()
	{
		Debug.Log( "Remove Translator.LoadIntoMemoryText() line and add it to the intro splash screen!");
		Translator.LoadIntoMemoryText();
		GlobalVars.testingMobile = mobileTesting;
		
		nextMenu = FindLevelFromName( loadMenu);
		AddItemToMenuHistory( loadMenu);
		
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.FetchCurrentData();
		
		EnableMobileTutorial();
	}
	
	public virtual void Update()
	{
		if ( test )
		{
			ChangeMenu( testName);
			test = !test;
		}
		
		var state = menuState;
		if ( state == CurrentMenuState.SHOWING )
		{
			ShowingUpdate();
		}
		else
		{
			if ( state == CurrentMenuState.FADING_IN )
			{
				FadingInUpdate();
			}
			else
			{
				if ( state == CurrentMenuState.FADING_OUT )
				{
					FadingOutUpdate();
				}
				else
				{
					if ( state == CurrentMenuState.SWITCHING )
					{
						SwitchingUpdate();
					}
					else
					{
						if ( state == CurrentMenuState.CALL_BACK_FADE_OUT )
						{
							FadingOutUpdate();
						}
						else
						{
							if ( state == CurrentMenuState.CALL_BACK_SWITCH )
							{
								CallbackSwitchUpdate();
							}
							else
							{
								if ( state == CurrentMenuState.CALL_BACK_FADE_IN )
								{
									FadingInUpdate();
								}
							}
						}
					}
				}
			}
		}
	}
	
	private void ShowingUpdate()
	{
	}
	
	private void FadingInUpdate()
	{
		currentFadetime += Time.deltaTime;
		// Reversed bounds give alpha 1 at time 0, falling to 0 at fadeTime; with fadeTime 1 and
		// 0.25 s elapsed the alpha is 0.75.
		SetFadeAmmount( Mathf.InverseLerp( fadeTime, 0, currentFadetime));
		
		if ( currentFadetime >= fadeTime )
		{
			menuState = CurrentMenuState.SHOWING;
			currentFadetime = 0;
		}
	}
	
	private void FadingOutUpdate()
	{
		currentFadetime += Time.deltaTime;
		// Alpha rises from 0 to 1. Both fade-out states use this, and the state at completion
		// picks a menu switch or the callback.
		SetFadeAmmount( Mathf.InverseLerp( 0, fadeTime, currentFadetime));
		
		if ( currentFadetime >= fadeTime )
		{
			if ( menuState == CurrentMenuState.FADING_OUT )
			{
				menuState = CurrentMenuState.SWITCHING;
			}
			else
			{
				menuState = CurrentMenuState.CALL_BACK_SWITCH;
			}
			
			currentFadetime = 0;
		}
	}
	
	private void CallbackSwitchUpdate()
	{
		// The callback runs for a single frame while the screen is covered, then the fade back in
		// starts.
		if ( callbackFunction != null )
		{
			callbackFunction.Call( new object[0]);
		}
		
		menuState = CurrentMenuState.CALL_BACK_FADE_IN;
	}
	
	private void SwitchingUpdate()
	{
		// Both may be null if the name lookup in Start failed; the state still moves to fading in.
		if ( currentMenu != null )
		{
			currentMenu.EndMenu();
		}
		
		if ( nextMenu != null )
		{
			nextMenu.StartMenu();
		}
		
		SetBackground( nextMenu);
		
		currentMenu = nextMenu;
		menuState = CurrentMenuState.FADING_IN;
	}
	
	private void SetFadeAmmount( float val)
	{
		if ( fadeRoot != null && fadeImage != null )
		{
			// At zero alpha the fade root is deactivated instead of drawn transparent; any
			// positive value reactivates it first.
			if ( val <= 0 )
			{
				fadeRoot.SetActive( false);
			}
			else
			{
				if ( !fadeRoot.active )
				{
					fadeRoot.SetActive( true);
				}
				
				var color = fadeImage.material.color;
				color.a = val;
				fadeImage.material.color = color;
			}
		}
	}
	
	private void SetBackground( MobileMenuHandle handler)
	{
		if ( backgroundImageRenderer != null && handler != null && backgroundScaler != null && handler.backgroundImage != null )
		{
			backgroundImageRenderer.material.mainTexture = handler.backgroundImage;
			backgroundScaler.originalTextureSize = handler.backgroundImageSize;
		}
	}
	
	private MobileMenuHandle FindLevelFromName( string menuName)
	{
		for ( int i = 0; i < menuHandlers.Count; i++ )
		{
			if ( menuHandlers[ i ] != null && menuHandlers[ i ].menuName.Equals( menuName) )
			{
				return menuHandlers[ i ];
			}
		}
		
		return null;
	}
	
	private void AddItemToMenuHistory( string menuName)
	{
		// Moving an existing name to the end keeps each name once, ordered oldest to newest,
		// capped at ten. Revisiting A in [A, B, C] gives [B, C, A].
		if ( menuHistory.Contains( menuName) )
		{
			menuHistory.Remove( menuName);
		}
		
		menuHistory.Add( menuName);
		
		while ( menuHistory.Count > 10 )
		{
			menuHistory.RemoveAt( 0);
		}
	}
	
	public virtual int GetIndexOfName( string menuName)
	{
		return menuHistory.IndexOf( menuName);
	}
	
	public virtual void EnableMobileTutorial()
	{
		// -1 is what the tutorial manager stores once no step matches the progress, so the root is
		// shown only before that.
		if ( SaveLoadData.currentSaveData != null && SaveLoadData.currentSaveData.TutorialProgress != -1 && tutorialRoot != null )
		{
			tutorialRoot.SetActive( true);
		}
	}
	
	public virtual void StartTutorialSection( string currentScreen)
	{
		if ( SaveLoadData.currentSaveData != null && SaveLoadData.currentSaveData.TutorialProgress != -1 && tutorialManager != null )
		{
			tutorialManager.ShowTutorialBasedOnSaveData( currentScreen);
		}
	}
}
