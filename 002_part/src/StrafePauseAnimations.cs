/*
 * Freezes and resumes all Animators in the scene when the GameManager's pause state changes,
 * setting speed 0 when paused and 1 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class StrafePauseAnimations : MonoBehaviour
{
	private GameManager gameMnger;
	
	private bool lastPaused = false;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if(this.gameMnger == null)
		{
			this.gameMnger = GameManager.GetInstance();
			if(this.gameMnger == null)
			{
				return;
			}
		}
		
		// find all animations
		if(this.gameMnger.GetPaused() != this.lastPaused)
		{
			// Runs only on a pause change, so Animators created afterwards keep their speed until
			// the next change.
			Animator[] animations = FindObjectsOfType<Animator>();
			
			for(int i = 0; i < animations.Length; i ++)
			{
				if(this.gameMnger.GetPaused())
				{
					animations[i].speed = 0;
				}
				else
				{
					animations[i].speed = 1;
				}
			}
			
			this.lastPaused = this.gameMnger.GetPaused();
		}
	}
}
