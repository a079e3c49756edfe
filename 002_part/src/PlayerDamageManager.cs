/*
 * Tracks the player's hit points and passes each hit on to smoke effects, damage decals and engine
 * sounds. Start chooses starting health from loaded settings, the save's difficulty and a
 * character skill bonus, and stores its reciprocal so health can be turned into a fraction.
 * TakeDamage lowers health, spawns capped smoke trails at low health, feeds the damage fraction to
 * each assigned decal handler and tells the engine sound manager whether the hit was fatal.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayerDamageManager : MonoBehaviour
{
	// editor
	public int health = 10;
	public int eastyHealth = 10;
	public int hardHealth = 10;
	public float maxExtraSkillHealth = 5;
	
	public int smokeTrailStartVal = 2;
	public int maxNoOfSmoke = 2;
	
	public GameObject smokeTrailPrefab;
	public List<GameObject> currentSmokeTrails = new List<GameObject>();
	public Transform smokeAttachPoint;
	
	public PlayerDamageDecalHandeler[] decalManagers = new PlayerDamageDecalHandeler[0];
	
	// variables
	private float startHealth;
	/// <summary>
	/// Reciprocal of starting health; multiplying it by current health gives the fraction left,
	/// e.g. 1/12 times 9 is 0.75.
	/// </summary>
	private float healthPercent;
	
	public virtual void Start ()
	{
		// guet Health from setings
		if(GameSettings.settingsLoaded)
		{
			this.health = GameSettings.strafeMedHealthInt;
			this.eastyHealth = GameSettings.strafeEasyHealthInt;
			this.hardHealth = GameSettings.strafeHardHealthInt;
			this.maxExtraSkillHealth = GameSettings.strafeMaxExtraSkillHealthInt;
		}
		
		// Difficulty 0 selects easy health and 2 selects hard; any other value keeps the medium
		// value.
		if(SaveLoadData.currentSaveData.Difficulty == 0)
		{
			this.health = this.eastyHealth;
		}
		else if(SaveLoadData.currentSaveData.Difficulty == 2)
		{
			this.health = this.hardHealth;
		}
		
		float extra_skill = 0;
		try
		{
			// Any exception from the skill lookup is swallowed, leaving the bonus at zero.
			extra_skill = CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 1);
		}
		catch(System.Exception){}
		
		if(extra_skill != 0)
		{
			// The skill scales the bonus in tenths and the sum is truncated: health 10, max bonus
			// 5 and skill 4 give 10 + 5 * 0.4 = 12.
			this.health = (int)(this.health + this.maxExtraSkillHealth * (extra_skill / 10.0F));
		}
		
		this.startHealth = this.health;
		
		this.healthPercent = 1/this.startHealth;
	}
	
	public virtual bool GetDead()
	{
		return (this.health <= 0) ? true : false;
	}
	
	public virtual int GetHealthPercent()
	{
		return (int)Mathf.Round(this.healthPercent * this.health * 100);
	}
	
	public virtual void TakeDamage(int ammount, bool nudge)
	{
		// take damage
		this.TakeDamage(ammount);
		
		// nudge player
		if(this.health > 0)
		{
			if(nudge)
			{
				StrafePlayerControl pIn = this.GetComponent(typeof(StrafePlayerControl)) as StrafePlayerControl;
				
				if(pIn != null)
				{
					pIn.NudgePlane(5);
				}
			}
		}
	}
	
	public virtual void TakeDamage(int ammount)
	{
		// Health is only reduced while above zero, but the decals and engine sound below still
		// update on every call.
		if(this.health > 0)
		{
			// take damage
			this.health -= ammount;
			
			// add smoke
			if(this.health <= this.smokeTrailStartVal && this.smokeTrailPrefab != null && this.smokeAttachPoint != null)
			{
				GameObject trail = Object.Instantiate(smokeTrailPrefab, smokeAttachPoint.position, smokeAttachPoint.rotation) as GameObject;
				if(trail != null)
				{
					// set trail parent
					trail.transform.parent = this.smokeAttachPoint;
					
					// add trail to smokes
					this.currentSmokeTrails.Add(trail);
					
					// Keeps at most maxNoOfSmoke trails by destroying the oldest, at index 0, once
					// a new one pushes the count over.
					if(this.currentSmokeTrails.Count > this.maxNoOfSmoke)
					{
						// remove first smoke
						if(this.currentSmokeTrails.Count > 0)
						{
							// destroy
							if(this.currentSmokeTrails[0] != null)
							{
								Destroy(this.currentSmokeTrails[0]);
							}
							
							// remove smoke
							this.currentSmokeTrails.RemoveAt(0);
						}
					}
				}
			}
			
			if(this.health <= 0)
			{
				Debug.Log("Player dead do something about it.");
			}
		}
		
		// update display
		foreach(PlayerDamageDecalHandeler dm in this.decalManagers)
		{
			if(dm != null)
			{
				// Damage is 1 minus the health fraction; health can drop below zero, giving more
				// than 1, which the decal handler clamps.
				dm.damage = 1.0F - (this.healthPercent * this.health);
			}
		}
		
		StrafePlayerControl pIn = this.GetComponent(typeof(StrafePlayerControl)) as StrafePlayerControl;
		if(pIn != null && pIn.engineSoundManager != null)
		{
			if(this.health <= 0)
			{
				pIn.engineSoundManager.PlayerHit(true);
			}else
			{
				pIn.engineSoundManager.PlayerHit(false);
			}
		}
	}
}
