/*
 * Stops emitting new smoke once this object is at a world height of 10 or below.
 */
using System;
using UnityEngine;

[Serializable]
public class SmokeFadeOut : MonoBehaviour
{
	public ParticleSystem SmokeParticle;
	
	public virtual void Start()
	{
		
	}
	
	public virtual void Update()
	{
		if(transform.position.y <= 10)
			SmokeParticle.emissionRate = 0;
	}
}
