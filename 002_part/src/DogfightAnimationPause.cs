using System;
using UnityEngine;

[Serializable]
public class DogfightAnimationPause : MonoBehaviour
{
	public Animator Systemparticlay;
	
	// setup the animation reference
	public virtual void Start ()
	{
		Systemparticlay = (Animator)
			gameObject.GetComponent(typeof(Animator));
	}

	// if the game is paused, stop and start animation
	public virtual void Update() 
	{	
		// Freezing the animator speed at zero pauses the animation along with the game.
		if(Systemparticlay != null)
		if(DogfightController.GlobalSpeed != 0)
		{
			Systemparticlay.speed = 1;
		}
		else
		{
			Systemparticlay.speed = 0;
		}
	}
}
