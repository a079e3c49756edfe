/*
 * Counts elapsed frame time from Start and, once the count reaches timeToActivate, activates
 * target a single time; without a target it does nothing and the count does not advance.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivateAfterTime : MonoBehaviour
{
	public float timeToActivate;

	public GameObject target;

	private float currentTime;

	private bool activated;

	public virtual void Start()
	{
		currentTime = 0f;
		activated = false;
	}

	public virtual void Update()
	{
		if (!(target == null) && !activated)
		{
			if (!(currentTime >= timeToActivate))
			{
				currentTime += Time.deltaTime;
			}
			else if (!activated)
			{
				target.SetActive(true);
				activated = true;
			}
		}
	}
}
