/*
 * Plays the player's engine audio and the splutter sequence that follows a hit, parenting each
 * spawned sound object to this transform. Start waits half a second, then starts the looped engine
 * sound and marks setup as done. Update keeps the loop's pitch in sync and steps the splutter
 * sequence. PlayerHit replaces the current sound with a starting splutter and sets flags. Those
 * flags choose what Update plays each time the current sound object is gone: a looped splutter
 * after a fatal hit, or a single splutter, an ending splutter and then the engine loop after a
 * survivable one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerEngineSoundManager : MonoBehaviour
{
	public float engineVolume = 1.0F;
	
	public string[] engineSounds = new string[0];
	
	public string[] engineStartSpluterSound = new string[0];
	
	public string[] engineSpluterSound = new string[0];
	
	public string[] engineEndSpluterSound = new string[0];
	
	private GameObject engineSoundObject;
	
	private bool playingDeadLoop = false;
	private bool playingDeadLoopStarted = false;
	private bool playingSingleRecoverSplutter = false;
	private bool playingRecoverSplutter = false;
	private float currentEnginePitch = 1;
	/// <summary>
	/// Fetched again whenever it compares as null, such as after its sound object has been
	/// destroyed and replaced.
	/// </summary>
	private LoopThroughArray currentLoopSound;
	
	/// <summary>
	/// Update does nothing until Start finishes its delay, so pitch and splutter logic never run
	/// before the first engine sound exists.
	/// </summary>
	private bool setUpDone = false;

	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.5F);
		
		this.engineSoundObject = SFXSpawn.PlaySoundLooped(this.transform.position, this.engineSounds, this.engineVolume, 100) as GameObject;
		
		if(engineSoundObject != null)
		{
			engineSoundObject.transform.position = this.transform.position;
			engineSoundObject.transform.parent = this.transform;
		}
		
		if(engineSoundObject != null)
		{
			if(this.currentLoopSound == null)
			{
				this.currentLoopSound = engineSoundObject.GetComponent<LoopThroughArray>();
			}
			
			if(this.currentLoopSound != null)
			{
				this.currentLoopSound.pitch = this.currentEnginePitch;
				this.currentLoopSound.CheckAudioPlaying();
			}
		}

		this.setUpDone = true;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(this.setUpDone)
		{
			if(engineSoundObject != null)
			{
				if(this.currentLoopSound == null)
				{
					this.currentLoopSound = engineSoundObject.GetComponent<LoopThroughArray>();
				}
			
				if(this.currentLoopSound != null)
				{
					this.currentLoopSound.pitch = this.currentEnginePitch;
					this.currentLoopSound.CheckAudioPlaying();
				}
			}
		
			if(!this.playingDeadLoop)
			{
				// After a fatal hit, this waits for the starting splutter to end and then starts
				// the looped splutter in its place.
				if(playingDeadLoopStarted)
				{
					if (engineSoundObject == null)
					{
						// restart 
						this.engineSoundObject = SFXSpawn.PlaySoundLooped(this.transform.position, this.engineSpluterSound, this.engineVolume, 100) as GameObject;
						
						if(engineSoundObject != null)
						{
							engineSoundObject.transform.position = this.transform.position;
							engineSoundObject.transform.parent = this.transform;
						}
						
						this.playingDeadLoop = false;
					}
				}
				else
				{
					// Survivable hit: each stage below starts only once the previous sound object
					// is gone, so single splutter, ending splutter and engine loop play in that
					// order.
					if(!this.playingSingleRecoverSplutter)
					{
						if (engineSoundObject == null)
						{
							this.engineSoundObject = SFXSpawn.PlaySound(this.transform.position, this.engineSpluterSound, this.engineVolume, 100) as GameObject;
							
							if(engineSoundObject != null)
							{
								engineSoundObject.transform.position = this.transform.position;
								engineSoundObject.transform.parent = this.transform;
							}
							
							this.playingSingleRecoverSplutter = true;
						}
					}
					else
					{
						if (engineSoundObject == null)
						{
							if(!this.playingRecoverSplutter)
							{
								// play end
								this.engineSoundObject = SFXSpawn.PlaySound(this.transform.position, this.engineEndSpluterSound, this.engineVolume, 100) as GameObject;
								
								if(engineSoundObject != null)
								{
									engineSoundObject.transform.position = this.transform.position;
									engineSoundObject.transform.parent = this.transform;
								}
							
								this.playingRecoverSplutter = true;
							}
							else
							{
								// return to engine sounds
								this.engineSoundObject = SFXSpawn.PlaySoundLooped(this.transform.position, this.engineSounds, this.engineVolume, 100) as GameObject;
								
								if(engineSoundObject != null)
								{
									engineSoundObject.transform.position = this.transform.position;
									engineSoundObject.transform.parent = this.transform;
								}
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void PlayerHit(bool playerDead)
	{
		// don't restart if in dead loop
		if(playingDeadLoopStarted)
		{
			// Once the fatal sequence has begun, later hits are ignored so the looped splutter is
			// not interrupted.
			return;
		}
		
		// turn off current sound
		Object.Destroy(this.engineSoundObject);
			
		this.engineSoundObject = SFXSpawn.PlaySound(this.transform.position, this.engineStartSpluterSound, this.engineVolume, 100) as GameObject;
		
		if(engineSoundObject != null)
		{
			engineSoundObject.transform.position = this.transform.position;
			engineSoundObject.transform.parent = this.transform;
		}
		
		// if player has run out of health begin sound sequence otherwise reset nessesery and allow continous update to pick it up
		if(playerDead)
		{
			playingDeadLoopStarted = true;
		}
		else
		{
			// Clearing both flags makes Update restart the survivable sequence from the single
			// splutter once the starting splutter ends.
			this.playingSingleRecoverSplutter = false;
			this.playingRecoverSplutter = false;
		}
	}
	
	public virtual void SetEnginePitch(float pitch)
	{
		// Stored only; Update copies it to the loop component each frame.
		this.currentEnginePitch = pitch;
	}
}
