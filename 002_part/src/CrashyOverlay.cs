/*
A script used to turn the screen red upon the player's plane blowing up.
With the call, a delay is created to allow the plane to move downwards slightly for the player to see. 
After that the screen will fade to red and the gameover function will be called.
*/

using UnityEngine;

[System.Serializable]
public  class CrashyOverlay  : MonoBehaviour  {
//only called by script when the plane is destroyed
public bool  Crashing;
public bool  FadeOut;
public Renderer  FadeInObject;
public float  Fade;
public float  FadeSpeed = 2f;
public Color  RedCol;
public Color  Black;
public bool  BlackNotRed;
private bool  LossReported;

public virtual void  Start (){
	Fade=0;	//Starts the fadein process to turn up the rendering visibilty of the script attached item (easiest to have a massive cube staring you in the face whilst you move)
}
public virtual void  Update (){
	//make red or black
	if(BlackNotRed == true){ FadeInObject.material.color = Black;}else { FadeInObject.material.color = RedCol;}
	
	if(!FadeOut){
		if (Crashing == true){	//if the plane is crashing (spinning down) then fade up the black by using the timer
			// Fade climbs to 2 (about 0.4 seconds at speed 5) before dropping to 1; alpha values
			// above 1 saturate, so the flash holds fully opaque until then.
			if (Fade < 2)
				Fade += Time.deltaTime * 5;
			else {
				Fade = 1;
				Crashing = false;
			}
		}else{	//else if the plane has stopped spinning then fade down the black/red using timer
			if (Fade > 0)
				Fade -= Time.deltaTime * 5;
			else
				Fade = 0;
		}
	}else if(FadeOut == true){
		// FadeOut takes priority over Crashing; once it is set, Fade only rises and PlayerKilled
		// is called.
		if (Fade < 1)
				Fade += Time.deltaTime * FadeSpeed;
			else {
				Fade = 1;
				Crashing = false;
				// Fade stays at 1 and FadeOut stays true, so PlayerKilled is only called on the
				// first frame that reaches full opacity.
				if (!LossReported) {
					LossReported = true;
					DogfightController.PlayerKilled();	//end the mission and provide a loss
				}
			}
	}
	FadeInObject.material.color = new Color (FadeInObject.material.color.r,FadeInObject.material.color.g,FadeInObject.material.color.b,Fade);
}
}
