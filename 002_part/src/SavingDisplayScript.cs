/*
 * Fades this object's material in while GlobalVars.JustSaved is set, clears the flag once fully
 * visible, then fades out; nothing changes during the first second. At FadeSpeed 0.5 each fade
 * takes 2 seconds.
 */
using UnityEngine;
[System.Serializable]
public class SavingDisplayScript : MonoBehaviour
{
	public float StartAt = 1;
	public float FadeSpeed = 0.5f;
	public float FadeOutAt = 1.5f;
	
	private float TimePassed;
	private float Fade;
	void Start ()
	{
		
	}
	
	void Update ()
	{
		bool TrueVal = true;
		TimePassed += Time.deltaTime;
		if(TimePassed >= 1)
		{
			if(GlobalVars.JustSaved == TrueVal)
			{
				if(Fade < 1)
					Fade += Time.deltaTime*FadeSpeed;
				else
					GlobalVars.JustSaved = false;
			} else {
				if(Fade > 0)
					Fade -= Time.deltaTime*FadeSpeed;
				else
					Fade = 0;
			}
		}
		renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,Fade);
	}
}
