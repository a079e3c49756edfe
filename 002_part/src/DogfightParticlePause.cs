/*
 * In the "DogfightPrefabTest" scene this ties a particle system to the dogfight pause state, and
 * in any other scene it removes itself. The particles play while DogfightController.GlobalSpeed is
 * nonzero and pause when it is zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DogfightParticlePause : MonoBehaviour
{
	public ParticleSystem Systemparticlay;
	public bool ExpectedToBePlaying;
	public virtual void Start()
	{
		if (Application.loadedLevelName == "DogfightPrefabTest")
		{
			Systemparticlay = (ParticleSystem) gameObject.GetComponent(typeof(ParticleSystem));
			ExpectedToBePlaying = true;
		}
		else
		{
			UnityEngine.Object.Destroy(this);
		}
	}
	public virtual void Update()
	{
		if (audio != null)
		{
			// The volume is the product of the saved SFX and master levels; for example, 0.5 and
			// 0.8 give 0.4.
			audio.volume = saveLoadSettings.currentSettingsData.volumeSFX*saveLoadSettings.currentSettingsData.volumeMaster*1;
		}
		if (Application.loadedLevelName == "DogfightPrefabTest" && Systemparticlay != null)
		{
			if (DogfightController.GlobalSpeed != 0)
			{
				if (!Systemparticlay.isPlaying)
				{
					ExpectedToBePlaying = true;
					Systemparticlay.Play();
				}
			}
			else
			{
				ExpectedToBePlaying = false;
				Systemparticlay.Pause();
			}
		}
	}
	public virtual void Main()
	{
	}
}
