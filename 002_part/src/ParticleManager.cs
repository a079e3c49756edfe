/*
 * Pools particle effects by name. OnEnable instantiates a set number of each listed prefab and
 * parks them inactive at a store location under this object, keyed by item name in static state.
 * Callers take a free instance through RequestPartical. They hand it back with ReportParticleDone,
 * or with ReportParticleDoneLate to return it one Update later. Because the pool is static, the
 * most recently enabled manager rebuilds it, and its transform and store location receive returned
 * items.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ParticleManager : MonoBehaviour
{
	public Vector3 sceneStoreLocation = new Vector3(0, 10000, 0);
	/// <summary>
	/// Static copy, so the static return methods can park instances where the enabled manager says.
	/// </summary>
	private static Vector3 staticSceneStoreLocation = new Vector3(0, 10000, 0);

	public ItemContainer[] itemsToCreate =  new ItemContainer[0];
	
	[System.NonSerialized]
	static Dictionary<string, CreatedItemHolder> createdItems = new Dictionary<string, CreatedItemHolder>();

	[System.NonSerialized]
	private static Transform thisTrans;

	[System.NonSerialized]
	static List<LateDisabledParticle> lateParticles = new List<LateDisabledParticle>();


	
	public void OnDestroy()
	{
		createdItems.Clear();
	}

	
	
	public void OnEnable()
	{
		// Rebuilding starts from an empty table; item names must be unique, since Dictionary.Add
		// throws on a repeat.
		createdItems.Clear();
		thisTrans = transform;
		staticSceneStoreLocation = sceneStoreLocation;
		foreach (ItemContainer itemToCreateStore in itemsToCreate)
		{
			if (itemToCreateStore.prefab != null)
			{
				CreatedItemHolder newCreateItemHolder = new CreatedItemHolder();
				newCreateItemHolder.itemName = itemToCreateStore.itemName;
				
				for (int i = 0; i < itemToCreateStore.count; i++)
				{
					CreatedItem newItem = new CreatedItem();
					newItem.active = false;
					newItem.item = Instantiate(itemToCreateStore.prefab, sceneStoreLocation, Quaternion.identity) as GameObject;
					if (newItem.item != null)
					{
						// Prefabs without any ParticleSystem are destroyed and never pooled; a
						// name with no pooled instances is left out of the table, so requests for
						// it log an error.
						if (CheckHasParticles(newItem.item))
						{
							newItem.particles = newItem.item.GetComponentsInChildren<ParticleSystem>();
							StopPartical(newItem.particles);
							// The index i equals the instance's position in the holder's list,
							// which ReportParticleDone uses to find it again.
							newItem.itemManager = SetUpParticalForRunning(newItem.item, itemToCreateStore.itemName, i, itemToCreateStore.forceKill, itemToCreateStore.forceKillAfter);
							newItem.item.SetActive(false);
							newItem.item.transform.parent = transform;
							newCreateItemHolder.active.Add(newItem);
						}
						else
						{
							Destroy(newItem.item);
						}
					}
				}

				if (newCreateItemHolder.active.Count > 0)
					createdItems.Add(itemToCreateStore.itemName, newCreateItemHolder);
			}
		}
	}
	
	
	private static bool CheckHasParticles(GameObject item)
	{
		if (item != null)
		{
			return item.GetComponentsInChildren<ParticleSystem>().Length > 0;
		}
		return false;
	}
	
	
	
	private static void StopPartical(ParticleSystem[] particles)
	{
		if (particles != null)
		{
			foreach (ParticleSystem particle in particles)
			{
				if (particle != null)
				{
					particle.Clear();
					particle.Stop();
					// Simulating to time zero with restart set resets the systems so the next Play
					// begins fresh.
					particle.Simulate(0, false, true);
				}
			}
		}
	}

	private static void StartPartical(ParticleSystem[] particles)
	{
		if (particles != null)
		{
			foreach ( ParticleSystem particle in particles )
			{
				if ( particle != null )
					particle.Play();
			}
		}
	}
	
	
	
	private static RunningParticleManager SetUpParticalForRunning(GameObject item, string particalName, int particleIndex, bool forceKill, float forceKillTime)
	{
		RunningParticleManager runningManager =  item.GetComponent<RunningParticleManager>() as RunningParticleManager;
		if (runningManager == null)
			runningManager = item.AddComponent<RunningParticleManager>();
		
		if (runningManager != null)
			runningManager.SetUpData(particalName, particleIndex, forceKill, forceKillTime);
		
		return runningManager;
	}
	
	
	
	
	public void Update()
	{
		List<int> itemsToRemove = new List<int>();
		
		for (int i = 0; i < lateParticles.Count; i++)
		{
			// A late report is skipped on the first Update that sees it and returned on the next.
			if (lateParticles[i].viewedOnce == false)
			{
				lateParticles[i].viewedOnce = true;
				continue;
			}
			ReportParticleDone(lateParticles[i].particalName, lateParticles[i].particleIndex);
			itemsToRemove.Add(i);
		}
		
		// Indices were collected in ascending order; removing from the highest first keeps the
		// rest valid, so for [0, 2] entry 2 goes before entry 0.
		itemsToRemove.Reverse();
		
		for (int i = 0; i < itemsToRemove.Count; i++)
		{
			lateParticles.RemoveAt(itemsToRemove[i]);
		}
	}
	
	
	public static void ReportParticleDoneLate(string particalName, int particleIndex)
	{
		LateDisabledParticle newLate = new LateDisabledParticle();
		newLate.particalName = particalName;
		newLate.particleIndex = particleIndex;
		lateParticles.Add(newLate);
	}
	
	
	
	public static void ReportParticleDone(string particalName, int particleIndex)
	{
		CreatedItemHolder particalData = null;
		
		particalData = createdItems[particalName] as CreatedItemHolder;
		
		// Out-of-range indices are ignored; a valid one is marked free, reset, moved back to the
		// store location under the manager and deactivated.
		if (particalData != null && particleIndex >= 0 && particleIndex < particalData.active.Count)
		{
			particalData.active[particleIndex].active = false;
			StopPartical(particalData.active[particleIndex].particles);
			particalData.active[particleIndex].item.transform.position = staticSceneStoreLocation;
			
			if (thisTrans != null)
				particalData.active[particleIndex].item.transform.parent = thisTrans;
			
			particalData.active[particleIndex].item.SetActive(false);
		}
	}
	
	
	
	public static GameObject RequestPartical(string particalName)
	{
		CreatedItemHolder particalData = null;
		
		try
		{
			particalData = createdItems[particalName] as CreatedItemHolder;
		}
		catch (System.Exception e)
		{
			Debug.LogError("Item with name " + particalName + " not presenet in manager");
			return null;
		}

		if (particalData != null)
		{
			for (int i = 0; i < particalData.active.Count; i++)
			{
				// Takes the first free instance; when all are in use it logs and returns null, as
				// the pool never grows.
				if (particalData.active[i] != null && !particalData.active[i].active)
				{
					// Detached so it no longer follows the manager and the caller can place it in
					// world space.
					particalData.active[i].item.transform.parent = null;
					particalData.active[i].item.SetActive(true);
					particalData.active[i].active = true;

					// Stopping first resets the systems before Play starts them.
					StopPartical(particalData.active[i].particles);
					StartPartical(particalData.active[i].particles);
					return particalData.active[i].item;
				}
			}
		}
		
		Debug.Log("Un able to retrieve partical with name: " + particalName);
		return null;
	}
	
	
	public static GameObject RequestPartical(string particalName, Vector3 location)
	{
		GameObject retrived = RequestPartical(particalName);
		if (retrived != null)
			retrived.transform.position = location;
		return retrived;
	}
	
	public static GameObject RequestPartical(string particalName, Vector3 location, Quaternion rotation)
	{
		GameObject retrived = RequestPartical(particalName, location);
		if (retrived != null)
			retrived.transform.rotation = rotation;
		return retrived;
	}
	
	public static GameObject RequestPartical(string particalName, Vector3 location, Vector3 scale)
	{
		GameObject retrived = RequestPartical(particalName, location);
		if (retrived != null)
			retrived.transform.localScale = scale;
		return retrived;
	}
		
	public static GameObject RequestPartical(string particalName, Vector3 location, Vector3 scale, Quaternion rotation)
	{
		// Position and scale are set through the other overloads, then rotation last.
		GameObject retrived = RequestPartical(particalName, location, scale);
		if (retrived != null)
			retrived.transform.rotation = rotation;
		return retrived;
	}
}
