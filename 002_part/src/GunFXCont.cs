/*
 * Drives the gun visuals from the Firing flag. While Firing is false it stops both particle
 * emitters, the cocking scripts and the flash. While it is true it starts the left gun at once and
 * the right gun after a short delay.
 */
using System;

[Serializable]
public class GunFXCont : UnityEngine.MonoBehaviour
{
	public bool Firing;

	public UnityEngine.ParticleSystem LeftGun;

	public UnityEngine.ParticleSystem RightGun;

	public CockSkript GunCock1;

	public CockSkript GunCock2;

	public UnityEngine.Transform GunFlash;

	public float ShootingDelay;

	public GunFXCont()
	{
	}

	public virtual void Start()
	{
		this.LeftGun.enableEmission = false;
		this.RightGun.enableEmission = false;
		if (this.GunFlash != null)
		{
			this.GunFlash.gameObject.SetActive(false);
		}
	}

	public virtual void Update()
	{
		// Pausing hides the flash, but the firing branch below turns it back on while Firing is
		// true.
		if (DogfightController.GlobalSpeed == 0 && this.GunFlash != null)
		{
			this.GunFlash.gameObject.SetActive(false);
		}
		if (!this.Firing)
		{
			if (this.GunCock1 != null)
			{
				this.GunCock1.SetActive = false;
				this.GunCock2.SetActive = false;
			}
			this.ShootingDelay = (float)0;
			this.LeftGun.enableEmission = false;
			this.RightGun.enableEmission = false;
			if (this.GunFlash != null)
			{
				this.GunFlash.gameObject.SetActive(false);
			}
		}
		else
		{
			if (this.GunCock1 != null)
			{
				this.GunCock1.SetActive = true;
				this.GunCock2.SetActive = true;
			}
			this.LeftGun.enableEmission = true;
			if (this.GunFlash != null)
			{
				this.GunFlash.gameObject.SetActive(true);
			}
			this.ShootingDelay += UnityEngine.Time.deltaTime;
			// ShootingDelay resets to zero whenever firing stops, so the right gun starts emitting
			// 0.1 seconds after each burst begins.
			if (this.ShootingDelay >= 0.1f)
			{
				this.RightGun.enableEmission = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
