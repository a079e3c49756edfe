/*
 * Plays ambient soldier, truck and ship sounds at random intervals from registered scene
 * locations. Each category has its own sound list, interval range, volume, timers and lists.
 * Update runs the shared SoundUpdate for each category, which receives the timers by value and
 * hands the new ones back in a ReturnSoundData, while changing the location and sound lists in
 * place. Locations come from RegisterNewSoundObject. GetInstance finds or creates a manager and
 * caches it in a static field.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ReturnSoundData
{
	public float currentSoundTime;
	public float soundTime;
}

[System.Serializable]
public class StrafeSoundManager : MonoBehaviour
{
	public string[] soldierSounds = new string[0];
	public float soldierMinTime = 3;
	public float soldierMaxTime = 5;
	public float soldierVolume = 1;
	private float soldierTime;
	private float soldierCurrentTime;
	
	private List<GameObject> soldierObjects = new List<GameObject>();
	private List<Transform> soldierTrans = new List<Transform>();
	
	public string[] truckSounds = new string[0];
	public float truckMinTime = 3;
	public float truckMaxTime = 5;
	public float truckVolume = 1;
	private float truckTime;
	private float truckCurrentTime;
	
	private List<GameObject> truckObjects = new List<GameObject>();
	private List<Transform> truckTrans = new List<Transform>();
	
	public string[] shipSounds = new string[0];
	public float shipMinTime = 3;
	public float shipMaxTime = 5;
	public float shipVolume = 1;
	private float shipTime;
	private float shipCurrentTime;
	
	private List<GameObject> shipObjects = new List<GameObject>();
	private List<Transform> shipTrans = new List<Transform>();
	
	static StrafeSoundManager instance;
	
	public virtual void Start ()
	{
		// Elapsed time starts at a random value while the interval fields start at 0, so each
		// category triggers on the first Update and draws its real interval then.
		this.soldierCurrentTime = Random.Range(this.soldierMinTime, this.soldierMaxTime);
		this.truckCurrentTime = Random.Range(this.truckMinTime, this.truckMaxTime);
		this.shipCurrentTime = Random.Range(this.shipMinTime, this.shipMaxTime);
	}
	
	public virtual void Update ()
	{
		// update soldier
		StrafeSoundManager m_sol = this;
		ReturnSoundData solData = m_sol.SoundUpdate(this.soldierSounds, this.soldierMinTime, this.soldierMaxTime, this.soldierTime, this.soldierCurrentTime, this.soldierObjects, this.soldierTrans, this.soldierVolume) as ReturnSoundData;
		
		this.soldierCurrentTime = solData.currentSoundTime;
		this.soldierTime = solData.soundTime;
		
		// update truck
		StrafeSoundManager m_tru = this;
		ReturnSoundData truData = m_tru.SoundUpdate(this.truckSounds, this.truckMinTime, this.truckMaxTime, this.truckTime, this.truckCurrentTime, this.truckObjects, this.truckTrans, this.truckVolume) as ReturnSoundData;
		
		this.truckCurrentTime = truData.currentSoundTime;
		this.truckTime = truData.soundTime;
		
		// update ship
		StrafeSoundManager m_shi = this;
		ReturnSoundData shiData = m_shi.SoundUpdate(this.shipSounds, this.shipMinTime, this.shipMaxTime, this.shipTime, this.shipCurrentTime, this.shipObjects, this.shipTrans, this.shipVolume) as ReturnSoundData;
		
		this.shipCurrentTime = shiData.currentSoundTime;
		this.shipTime = shiData.soundTime;
	}

	/// <summary>
	/// Adds a location where future sounds of the given type may play; any type other than soldier
	/// or truck is ignored.
	/// </summary>
	public virtual void RegisterNewSoundObject (SoundObject objectType, Transform trans)
	{
		switch(objectType)
		{
			case SoundObject.SOLDIER:
				this.soldierTrans.Add(trans);
				break;
			case SoundObject.TRUCK:
				this.truckTrans.Add(trans);
				break;
		}
	}
	
	/// <summary>
	/// Advances one category's timer. When the timer passes the interval, it prunes destroyed
	/// locations and plays one sound at a random location if fewer than 3 of that category are
	/// tracked. It then draws a new interval and resets the timer even if nothing played. With min
	/// 3 and max 5, the next sound comes 3 to 5 seconds later.
	/// </summary>
	ReturnSoundData SoundUpdate(string[] soundList, float minSoundSpace, float maxSoundSpace, float soundSpace, float currSoundSpace,  List<GameObject> soundObjects, List<Transform> locationsTrans, float volume)
	{
		currSoundSpace += Time.deltaTime;
		
		List<int> destroyList = new List<int>();
		
		if(currSoundSpace > soundSpace)
		{
			// find locations that have been destroyed and queue them for removal
			for(int i = 0; i < locationsTrans.Count; i++)
			{
				// A destroyed Unity object compares equal to null, so this catches locations whose
				// objects were destroyed.
				if(locationsTrans[i] == null)
				{
					destroyList.Add(i);
				}
			}
			
			// revrse destroy list
			destroyList.Reverse();
			
			// remove
			foreach(int i in destroyList)
			{
				locationsTrans.RemoveAt(i);
			}
			
			// fild any locations
			if(locationsTrans.Count > 0)
			{
				// when the limit is reached clear out finished sound objects
				if(soundObjects.Count >= 3)
				{
					destroyList.Clear();
					
					for(int i = 0; i < soundObjects.Count; i++)
					{
						if(soundObjects[i] == null)
						{
							destroyList.Add(i);
						}
					}
					
					destroyList.Reverse();
					
					foreach(int i in destroyList)
					{
						soundObjects.RemoveAt(i);
					}
				}
				
				// Allow 3 of each type
				if(soundObjects.Count < 3)
				{
					// pick random location
					Transform rndLoc = locationsTrans[Random.Range(0, locationsTrans.Count)];
					
					// make sound
					GameObject newSound = SFXSpawn.PlaySound(rndLoc.position, soundList, volume, 200) as GameObject;
					
					if(newSound != null)
					{
						// set it's positon
						newSound.transform.position = rndLoc.position;
						
						// set it's parent so as if it will follow around with that object
						newSound.transform.parent = rndLoc;
						
						// add it to list of active sounds
						soundObjects.Add(newSound);
					}
				}
			}
			
			// compute next sound interval
			soundSpace = Random.Range(minSoundSpace, maxSoundSpace);
			
			// restart time
			currSoundSpace = 0;
		}
		
		ReturnSoundData returnData = new ReturnSoundData();
		returnData.currentSoundTime = currSoundSpace;
		returnData.soundTime = soundSpace;
		
		return returnData;
	}
	
	/// <summary>
	/// Returns the cached instance, else the first StrafeSoundManager found in the scene, else one
	/// added to a new GameObject; the result is cached in the static field.
	/// </summary>
	public static StrafeSoundManager GetInstance()
	{
		if(instance == null)
		{
			if(!instance)
			{
				StrafeSoundManager[] objs = FindObjectsOfType<StrafeSoundManager>();
				if (objs.Length > 0)
				{
					instance = objs[0];
					return instance;
				}
				
				GameObject obj = new GameObject("Sound Manager");
				instance = obj.AddComponent("StrafeSoundManager") as StrafeSoundManager;
				
				return instance;
			}
		}
		else
		{
			return instance;
		}
		
		return null;
	}
}
