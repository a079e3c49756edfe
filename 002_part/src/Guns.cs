/*
 * Player gun logic that runs each unpaused frame. While the shoot input is held and the guns
 * aren't jammed, it fires a raycast with random spread, spawns a visual bullet and drives GunFX,
 * audio and the falloff particles. Holding fire builds JamTimer toward MaxJamTimer, and passing it
 * jams the guns for MaxJamTime seconds. JammedTarget mirrors either value as 0–1 to tint the gun
 * material. PC builds instantiate a parented bullet per shot and detach it through BulletIDs;
 * other builds reuse a pool of 20 built in Start, handed out by GetFreeBullet and moved by
 * DealWithBullets.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BulletID
{
	/// <summary>
	/// Seconds until Update detaches Object from its parent and drops this entry.
	/// </summary>
	public float TimeTillUnbind;

	public UnityEngine.Transform Object;

	public BulletID()
	{
		this.TimeTillUnbind = 0.1f;
	}
}

/// <summary>
/// A pooled bullet for non-PC builds: active marks it as in flight, lifeRemaining counts down from
/// 0.2 s, and offset holds the spread applied to its sideways movement each frame.
/// </summary>
[Serializable]
public class bulletObject
{
	public bool active;

	public float lifeRemaining;

	public UnityEngine.Transform transformRefference;

	public UnityEngine.Vector2 offset;

	public bulletObject()
	{
	}
}

[Serializable]
public class Guns : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip ShootingLoop;

	public UnityEngine.AudioClip ShootingEnd;

	public bool SoundEmmiter;

	public float BulletTimer = 0.1f;

	public UnityEngine.Transform BulletFlac;

	public UnityEngine.Transform BulletFlacMobile;

	public UnityEngine.ParticleSystem BulletFalloff;

	public UnityEngine.Transform ExplosionEffect;

	public UnityEngine.Transform GroundExplosion;

	public GunFXCont GunFX;

	/// <summary>
	/// Seconds of held fire accumulated; it rises while shooting and falls back to zero otherwise.
	/// </summary>
	public float JamTimer;

	/// <summary>
	/// Seconds left in the current jam; zero means the guns can fire.
	/// </summary>
	public float Jammed;

	/// <summary>
	/// Held-fire seconds that trigger a jam; static, so it is shared by all Guns instances.
	/// </summary>
	[NonSerialized]
	public static float MaxJamTimer = 10;

	[NonSerialized]
	public static float MaxJamTime = 12;

	/// <summary>
	/// Largest random offset applied to each of the shot direction's local x and y, against a
	/// forward component of 1.
	/// </summary>
	[NonSerialized]
	public static float Accuracy = 0.075f;

	/// <summary>
	/// While set, Update holds the guns jammed with Jammed at 999; Start clears it.
	/// </summary>
	[NonSerialized]
	public static bool GunPermaJam = false;

	/// <summary>
	/// 0–1 value used for the tint: jam time remaining over MaxJamTime while jammed, otherwise
	/// JamTimer over MaxJamTimer.
	/// </summary>
	public float JammedTarget;

	/// <summary>
	/// Index into PlaneGunShade.materials of the material that gets tinted.
	/// </summary>
	public int mattIDTarg = 8;

	public UnityEngine.Renderer PlaneGunShade;

	public UnityEngine.Transform LastBullet;

	public float BulletUnbind;

	public System.Collections.Generic.List<BulletID> BulletIDs = new System.Collections.Generic.List<BulletID>();

	/// <summary>
	/// Cooldown between jam click sounds, counted down every unpaused frame.
	/// </summary>
	public float TimerTillNextJamSound = (float)1;

	public System.Collections.Generic.List<bulletObject> BulletObjects = new System.Collections.Generic.List<bulletObject>();

	public Guns()
	{
	}

	public virtual void Start()
	{
		// Non-PC builds pre-create 20 mobile bullets at the gun and reuse them; GetFreeBullet
		// returns null once all of them are in flight.
		if (GlobalVars.BuildDevice() != buildDevices.PC)
		{
			int I = 0;
			for (int bulletCount = 20;
				I < bulletCount;
				I++)
			{
				bulletObject boom = new bulletObject();
				boom.active = false;
				boom.lifeRemaining = (float)0;
				UnityEngine.Object bulletInstance = UnityEngine.Object.Instantiate(this.BulletFlacMobile, this.transform.position, UnityEngine.Quaternion.identity);
				boom.transformRefference = bulletInstance is UnityEngine.Transform ? (UnityEngine.Transform)bulletInstance : null;
				this.BulletObjects.Add(boom);
			}
		}
		Guns.GunPermaJam = false;
	}

	public virtual void Update()
	{
		bool val = true;
		if (GlobalVars.BuildDevice() != buildDevices.PC)
		{
			this.DealWithBullets();
		}
		// Counts down each parented PC bullet. Once its timer is spent the bullet is unparented so
		// it no longer follows the plane, and its entry is removed.
		for (int I = 0; I < this.BulletIDs.Count; I++)
		{
			this.BulletIDs[I].TimeTillUnbind = this.BulletIDs[I].TimeTillUnbind - UnityEngine.Time.deltaTime;
			if (!(this.BulletIDs[I].TimeTillUnbind > (float)0))
			{
				if (this.BulletIDs[I].Object != null)
				{
					this.BulletIDs[I].Object.parent = null;
					this.BulletIDs.RemoveAt(I);
				}
				else
				{
					this.BulletIDs.RemoveAt(I);
				}
			}
		}
		// LastBullet, if set, is unparented once BulletUnbind reaches zero.
		this.BulletUnbind -= UnityEngine.Time.deltaTime;
		if (!(this.BulletUnbind > (float)0))
		{
			if (this.LastBullet != null)
			{
				this.LastBullet.parent = null;
			}
		}
		if (this.ShootingLoop != null)
		{
			// Volume is refreshed every frame from saved settings as SFX times master times 0.75.
			this.audio.volume = saveLoadSettings.currentSettingsData.volumeSFX * (float)1 * (saveLoadSettings.currentSettingsData.volumeMaster * (float)1) * 0.75f;
		}
		// A GlobalSpeed of zero is treated as paused: no firing or jam progress, the falloff
		// particles stop and audio pauses.
		if (DogfightController.GlobalSpeed != 0)
		{
			// Permanent jam is applied both before and after the jam logic, so Jammed never counts
			// down to zero while it is set.
			if (Guns.GunPermaJam == val)
			{
				this.Jammed = (float)999;
				this.JammedTarget = (float)1;
			}
			if (this.Jammed != (float)0)
			{
				this.BulletFalloff.emissionRate = (float)0;
				// Example: with MaxJamTime 12 and 6 s left, JammedTarget is 0.5, and the tint
				// fades back as the jam clears.
				this.JammedTarget = this.Jammed / Guns.MaxJamTime;
				this.Jammed -= UnityEngine.Time.deltaTime;
				this.GunFX.Firing = false;
				if (this.SoundEmmiter == val)
				{
					this.audio.Pause();
					this.audio.loop = false;
				}
				// Clamps to exactly zero, because firing checks Jammed == 0.
				if (!(this.Jammed > (float)0))
				{
					this.Jammed = (float)0;
				}
			}
			else
			{
				// Example: after 5 s of held fire with MaxJamTimer 10, JammedTarget is 0.5.
				this.JammedTarget = this.JamTimer / Guns.MaxJamTimer;
				if (BindingTest.GetInput(InputRequest.SHOOT) > (float)0 && DogfightController.OutputState != OutputStates.Dead)
				{
					// Heat only builds while the player is alive and holding fire.
					this.JamTimer += UnityEngine.Time.deltaTime;
					if (this.JamTimer > Guns.MaxJamTimer)
					{
						// Passing MaxJamTimer starts a jam of MaxJamTime seconds and resets the
						// heat; DogfightController is told through GunsJammed.
						this.Jammed = Guns.MaxJamTime;
						this.JamTimer = (float)0;
						DogfightController.GunsJammed(false);
						this.BulletFalloff.emissionRate = (float)0;
						if (this.SoundEmmiter == val)
						{
							this.audio.Pause();
							this.audio.loop = false;
						}
					}
				}
				else if (!(this.JamTimer > (float)0))
				{
					// A released trigger cools JamTimer by deltaTime each frame. It may dip just
					// under zero once, and it is then snapped back to zero here.
					this.JamTimer = (float)0;
				}
				else
				{
					this.JamTimer -= UnityEngine.Time.deltaTime;
				}
			}
			if (this.Jammed == (float)0)
			{
				// BulletTimer gates the fire rate: a shot is only tried on a frame where it is
				// already below zero, and it is then reset to 0.05 s, so shots are at least 0.05 s
				// plus one frame apart. It keeps falling while the trigger is up, so the next
				// press fires at once.
				if (!(this.BulletTimer < (float)0))
				{
					this.BulletTimer -= UnityEngine.Time.deltaTime;
				}
				else
				{
					this.BulletTimer -= UnityEngine.Time.deltaTime;
					if (BindingTest.GetInput(InputRequest.SHOOT) > (float)0 && DogfightController.OutputState != OutputStates.Dead)
					{
						if (this.SoundEmmiter == val)
						{
							// The loop is only restarted if it isn't already the playing clip, so
							// holding fire doesn't retrigger it on every shot.
							if (this.audio.clip == this.ShootingLoop)
							{
								if (!this.audio.isPlaying)
								{
									this.audio.clip = this.ShootingLoop;
									this.audio.Play();
									this.audio.loop = true;
								}
							}
							else
							{
								this.audio.clip = this.ShootingLoop;
								this.audio.Play();
								this.audio.loop = true;
							}
						}
						this.GunFX.Firing = true;
						// Spread is the local direction (XAcu, YAcu, 1) with each offset within
						// ±Accuracy, about ±4.3 degrees at 0.075.
						float XAcu = UnityEngine.Random.Range(-Guns.Accuracy, Guns.Accuracy);
						float YAcu = UnityEngine.Random.Range(-Guns.Accuracy, Guns.Accuracy);
						UnityEngine.Vector3 forward = this.transform.TransformDirection(new UnityEngine.Vector3(XAcu, YAcu, (float)1));
						if (GlobalVars.BuildDevice() == buildDevices.PC)
						{
							// On PC each shot instantiates a bullet, aligns it and parents it to
							// the gun, and queues a 0.005 s BulletID so Update detaches it almost
							// at once. The Bullet component gets the same spread.
							UnityEngine.Object bulletInstance = UnityEngine.Object.Instantiate(this.BulletFlac, this.transform.position, UnityEngine.Quaternion.identity);
							UnityEngine.Transform boomflax = bulletInstance is UnityEngine.Transform ? (UnityEngine.Transform)bulletInstance : null;
							boomflax.eulerAngles = this.transform.eulerAngles;
							boomflax.parent = this.transform;
							BulletID boom = new BulletID();
							boom.TimeTillUnbind = 0.005f;
							boom.Object = boomflax;
							this.BulletIDs.Add(boom);
							Bullet SCR = (Bullet)null;
							SCR = (Bullet)boomflax.GetComponent(typeof(Bullet));
							SCR.XOffset = XAcu;
							SCR.YOffset = YAcu;
						}
						else
						{
							// On other builds a pooled bullet is placed at the gun with the gun's
							// rotation; its spread is stored in the pool entry for
							// DealWithBullets.
							UnityEngine.GameObject myBullet = this.GetFreeBullet(new UnityEngine.Vector2(XAcu, YAcu));
							myBullet.transform.position = this.transform.position;
							myBullet.transform.rotation = this.transform.rotation;
						}
						this.BulletTimer = 0.05f;
						RaycastHit HitInfo = default(RaycastHit);
						// Damage comes from this raycast, up to 700 units along the spread
						// direction, not from the spawned bullet.
						if (UnityEngine.Physics.Raycast(this.transform.position, forward, out HitInfo, (float)700))
						{
							if (HitInfo.collider.gameObject.tag == "Player" || HitInfo.collider.gameObject.tag == "Enemy")
							{
								if (GlobalVars.BuildDevice() == buildDevices.PC)
								{
									SFXSpawn.PlaySound(HitInfo.point, new string[]{"#PH"}, 0.5f, 700);
								}
								if (GlobalVars.BuildDevice() == buildDevices.PC)
								{
									UnityEngine.Object explosionInstance = UnityEngine.Object.Instantiate(this.ExplosionEffect, HitInfo.point, UnityEngine.Quaternion.identity);
									UnityEngine.Transform boomflax = explosionInstance is UnityEngine.Transform ? (UnityEngine.Transform)explosionInstance : null;
								}
								// A Player- or Enemy-tagged hit deals 1 damage through the
								// DestructableObject on the hit object's root, if one is present.
								DestructableObject TargetHealth = (DestructableObject)HitInfo.transform.root.gameObject.GetComponent(typeof(DestructableObject));
								if (TargetHealth != null)
								{
									TargetHealth.GotHit((float)1, "PC");
								}
							}
							if (HitInfo.collider.gameObject.tag == "Ground")
							{
								if (GlobalVars.BuildDevice() == buildDevices.PC)
								{
									UnityEngine.Object groundInstance = UnityEngine.Object.Instantiate(this.GroundExplosion, HitInfo.point, UnityEngine.Quaternion.identity);
									UnityEngine.Transform lilEffect = groundInstance is UnityEngine.Transform ? (UnityEngine.Transform)groundInstance : null;
								}
							}
						}
						// Falloff particles emit at 5 per second while firing.
						this.BulletFalloff.emissionRate = (float)5;
					}
					else
					{
						// On release the end clip replaces the loop once. After that the clip is
						// no longer ShootingLoop, so it doesn't replay every frame.
						this.GunFX.Firing = false;
						if (this.SoundEmmiter == val)
						{
							if (this.audio.clip == this.ShootingLoop)
							{
								this.audio.clip = this.ShootingEnd;
								this.audio.Play();
								this.audio.loop = false;
							}
						}
						this.BulletFalloff.emissionRate = (float)0;
					}
				}
			}
			else if (BindingTest.GetInput(InputRequest.SHOOT) > (float)0 && DogfightController.OutputState != OutputStates.Dead && !(this.TimerTillNextJamSound > (float)0) && this.SoundEmmiter == val)
			{
				// While jammed, holding fire plays one of four click sounds at most once every 1.3
				// s.
				SFXSpawn.PlaySound(this.transform.position, new string[]{"Gun Jam Clicks 1-01", "Gun Jam Clicks 2-01", "Gun Jam Clicks 3-01", "Gun Jam Clicks 4-01"}, 1, 100);
				this.TimerTillNextJamSound = 1.3f;
			}
			if (Guns.GunPermaJam == val)
			{
				this.Jammed = (float)999;
				this.JammedTarget = (float)1;
			}
			this.TimerTillNextJamSound -= UnityEngine.Time.deltaTime;
		}
		else
		{
			this.BulletFalloff.emissionRate = (float)0;
			if (this.SoundEmmiter == val)
			{
				this.audio.Pause();
				this.audio.loop = false;
			}
		}
		if (this.PlaneGunShade != null)
		{
			// The tint moves from grey (101,101,101)/255 at JammedTarget 0 to (251,86,115)/255 at
			// 1. Each channel is read, changed and written back separately.
			float red = (101 + 150 * this.JammedTarget) / 255;
			UnityEngine.Color shade = this.PlaneGunShade.materials[this.mattIDTarg].color;
			shade.r = red;
			this.PlaneGunShade.materials[this.mattIDTarg].color = shade;
			float green = (101 - 15 * this.JammedTarget) / 255;
			shade = this.PlaneGunShade.materials[this.mattIDTarg].color;
			shade.g = green;
			this.PlaneGunShade.materials[this.mattIDTarg].color = shade;
			float blue = (101 + 14 * this.JammedTarget) / 255;
			shade = this.PlaneGunShade.materials[this.mattIDTarg].color;
			shade.b = blue;
			this.PlaneGunShade.materials[this.mattIDTarg].color = shade;
		}
	}

	/// <summary>
	/// Hands out the first inactive pooled bullet, giving it 0.2 s of life and the shot's spread.
	/// Returns null when every pooled bullet is active.
	/// </summary>
	public virtual UnityEngine.GameObject GetFreeBullet(UnityEngine.Vector2 offsetIn)
	{
		int I = 0;
		for (int bulletCount = this.BulletObjects.Count;
			I < bulletCount;
			I++)
		{
			if (!this.BulletObjects[I].active)
			{
				this.BulletObjects[I].active = true;
				this.BulletObjects[I].lifeRemaining = 0.2f;
				this.BulletObjects[I].offset.x = offsetIn.x;
				this.BulletObjects[I].offset.y = offsetIn.y;
				return this.BulletObjects[I].transformRefference.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Each frame moves every active pooled bullet 15 units along its local forward, plus its
	/// offset times DogfightController.LevelSize sideways and up. The step is per frame, not scaled
	/// by deltaTime. A bullet whose life runs out is marked inactive and parked at y = -5000, then
	/// still takes that frame's step.
	/// </summary>
	public virtual void DealWithBullets()
	{
		bool val = true;
		int I = 0;
		for (int bulletCount = this.BulletObjects.Count;
			I < bulletCount;
			I++)
		{
			if (this.BulletObjects[I].active == val)
			{
				this.BulletObjects[I].lifeRemaining = this.BulletObjects[I].lifeRemaining - UnityEngine.Time.deltaTime;
				if (!(this.BulletObjects[I].lifeRemaining > (float)0))
				{
					this.BulletObjects[I].active = false;
					int hiddenHeight = -5000;
					UnityEngine.Vector3 pos = this.BulletObjects[I].transformRefference.position;
					pos.y = hiddenHeight;
					UnityEngine.Vector3 hiddenPos = pos;
					this.BulletObjects[I].transformRefference.position = hiddenPos;
				}
				this.BulletObjects[I].transformRefference.Translate(UnityEngine.Vector3.forward * (float)15 + new UnityEngine.Vector3(this.BulletObjects[I].offset.x * (float)1 * DogfightController.LevelSize, (float)0, (float)0) + new UnityEngine.Vector3((float)0, this.BulletObjects[I].offset.y * (float)1 * DogfightController.LevelSize, (float)0));
			}
		}
	}

	public virtual void Main()
	{
	}
}
