/*
 * Fades a panel, and a text showing the current location name, in from transparent, holds them,
 * then fades them out and destroys the object. Only time spent while Playing is true counts. In
 * the dogfight scenes Playing follows a nonzero global speed, and in the strafe and bombing scenes
 * it is the game manager's not-paused state. In other scenes it keeps its inspector value.
 * Tutorial modes destroy the panel at once.
 */
using UnityEngine;
using System;

[Serializable]
public class BasePannel : MonoBehaviour {
	
	public bool Playing = false;
	public TextMesh LocationText;
	public Renderer PannelRenderer;
	private GameManager gameManager;
	
	public float FadeSpeed = 0.5f;
	public float TimeBeforeFadeOut = 3;
	public float FadeLerp =0;
	public float TimePassed =0;
	
	/// <summary>
	/// Panel and text start fully transparent, so the first visible change is the fade-in.
	/// </summary>
	public virtual void Start () {
		LocationText.text = PlaqueLocationsFinder.currentLocationName;
		Color pannelColour = PannelRenderer.material.color;
		pannelColour.a = 0;
		PannelRenderer.material.color = pannelColour;
		Color textColour = LocationText.color;
		textColour.a = 0;
		LocationText.color = textColour;
		if(Application.loadedLevelName == "StrafeTest" || Application.loadedLevelName == "Bombing"){
			if(gameManager == null) gameManager = GameManager.GetInstance();
		}
		
	}
	
	public virtual void Update () {
		
		if(Application.loadedLevelName == "DogfightPrefabTest" ||Application.loadedLevelName == "DogfightSceneMobile")
		{
			if(DogfightController.TutorialMission == true) Destroy(gameObject);
			if(DogfightController.GlobalSpeed != 0)Playing = true;else Playing = false;
			
		}
		if(Application.loadedLevelName == "StrafeTest" || Application.loadedLevelName == "Bombing")
		{
			if(ZenraviaScenes.TutorialEngaged == true) Destroy(gameObject);
			
			if(gameManager == null) gameManager = GameManager.GetInstance();
			if(gameManager != null)Playing = !gameManager.GetPaused();
		}
		
		if(Playing == true)
		{
			TimePassed += Time.deltaTime;
			
			// Example: with FadeSpeed 0.5 and TimeBeforeFadeOut 3, alpha reaches 1 after 2 seconds
			// and holds until 3 seconds. It then falls back to 0 at about 5 seconds, and the
			// object is destroyed on the next frame.
			if(TimePassed < TimeBeforeFadeOut)
			{
				
				if(FadeLerp < 1)
				{
					FadeLerp += Time.deltaTime * FadeSpeed;
				}else FadeLerp = 1;
				
			}else{	
				if(FadeLerp > 0){
					FadeLerp -= Time.deltaTime * FadeSpeed;
				}else Destroy(gameObject);
			}
			
			
			Color pannelColour = PannelRenderer.material.color;
			pannelColour.a = FadeLerp;
			PannelRenderer.material.color = pannelColour;
			Color textColour = LocationText.color;
			textColour.a = FadeLerp;
			LocationText.color = textColour;
		}
	}
}
