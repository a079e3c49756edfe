/*
 * Spins the object 500 degrees about its local up axis each frame, so speed follows frame rate,
 * and stops while the game manager reports paused.
 */
using UnityEngine;
using System;

[Serializable]
public class StrafeRotorSpin : MonoBehaviour
{
	private Transform thisTrans;
	private GameManager gameMnger;

	public virtual void Start()
	{
		thisTrans = transform;
	}
	
	public virtual void Update()
	{
		if (gameMnger == null)
		{
			gameMnger = GameManager.GetInstance();
		}
		else if (gameMnger.GetPaused())
		{
			return;
		}
		thisTrans.Rotate(Vector3.up * 500f);
	}
	
	public virtual void Main()
	{
	}
	
}
