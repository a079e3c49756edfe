/*
 * Tracks landing-gear ground contact through trigger events. Touching a Ground-tagged collider
 * sets CorePlayerPlane's static sound flag. While the player isn't dead it also sets WeelsOnGround
 * and restarts Timer at 0.1 s.
 */
using System;
using UnityEngine;

[Serializable]
public class Weels : UnityEngine.MonoBehaviour
{
	public float Timer = 0.1f;

	public Weels()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		bool val = true;
		if (CorePlayerPlane.WeelsOnGround == val)
		{
			// Timer only counts down and wraps back to 0.1 here; nothing in this class clears
			// WeelsOnGround.
			this.Timer -= UnityEngine.Time.deltaTime;
			if (!(this.Timer > (float)0))
			{
				this.Timer = 0.1f;
			}
		}
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if (other.tag == "Ground")
		{
			CorePlayerPlane.WealsOnGroundSound = true;
			if (DogfightController.OutputState != OutputStates.Dead)
			{
				CorePlayerPlane.WeelsOnGround = true;
				this.Timer = 0.1f;
			}
		}
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.tag == "Ground")
		{
			CorePlayerPlane.WealsOnGroundSound = true;
			if (DogfightController.OutputState != OutputStates.Dead)
			{
				CorePlayerPlane.WeelsOnGround = true;
				CorePlayerPlane.WealsOnGroundSound = true;
				this.Timer = 0.1f;
			}
		}
	}

	public virtual void Main()
	{
	}
}
