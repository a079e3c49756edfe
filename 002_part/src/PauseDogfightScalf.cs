/*
 * Each frame turns the assigned cloth simulation off while DogfightController.GlobalSpeed is zero
 * and back on otherwise, which freezes it during pauses.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseDogfightScalf : UnityEngine.MonoBehaviour
{
	public InteractiveCloth cloth;

	public PauseDogfightScalf()
	{
	}

	public virtual void Update()
	{
		if (this.cloth != null)
		{
			((UnityEngine.Cloth)this.cloth).enabled = !(DogfightController.GlobalSpeed == 0);
		}
	}

	public virtual void Main()
	{
	}
}
