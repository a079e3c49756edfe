/*
 * Each frame turns windDirection and windSpeed into the cloth's external acceleration. The 2D x
 * goes to world x and the 2D y goes to world z, and the acceleration's y is left untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class SetScalfWindDirection : UnityEngine.MonoBehaviour
{
	public InteractiveCloth cloth;

	public UnityEngine.Vector2 windDirection = new UnityEngine.Vector2((float)0, (float)0);

	public float windSpeed = 60;

	private UnityEngine.Vector2 currentWind = new UnityEngine.Vector2((float)0, (float)0);

	public SetScalfWindDirection()
	{
	}

	public virtual void Update()
	{
		if (this.cloth != null)
		{
			// Vectors of length up to 1 are scaled directly, so shorter ones give weaker wind;
			// longer ones are normalized first, which caps the strength at windSpeed. Example:
			// (0.5, 0) at speed 60 gives 30 on x, and (3, 4) gives (36, 48).
			if (!(this.windDirection.magnitude > (float)1))
			{
				this.currentWind.x = this.windDirection.x * this.windSpeed;
				this.currentWind.y = this.windDirection.y * this.windSpeed;
			}
			else
			{
				this.currentWind = this.windDirection.normalized * this.windSpeed;
			}
			float windX = this.currentWind.x;
			UnityEngine.Vector3 pos = ((UnityEngine.Cloth)this.cloth).externalAcceleration;
			pos.x = windX;
			UnityEngine.Vector3 accelerationX = pos;
			((UnityEngine.Cloth)this.cloth).externalAcceleration = accelerationX;
			float windZ = this.currentWind.y;
			pos = ((UnityEngine.Cloth)this.cloth).externalAcceleration;
			pos.z = windZ;
			UnityEngine.Vector3 accelerationZ = pos;
			((UnityEngine.Cloth)this.cloth).externalAcceleration = accelerationZ;
		}
	}

	public virtual void Main()
	{
	}
}
