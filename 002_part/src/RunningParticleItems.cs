/*
 * Serializable data holders for spawned effects. ItemContainer describes a named prefab with a
 * count and an optional force-kill delay, CreatedItem holds one spawned copy with its
 * RunningParticleManager and particle systems, CreatedItemHolder groups copies under one name, and
 * LateDisabledParticle records a name and index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemContainer
{
	public string itemName = "Name";
	public GameObject prefab = null;
	public int count = 1;
	
	public bool forceKill = false;
	public float forceKillAfter = 3;
}

[System.Serializable]
public class CreatedItem
{
	public bool active = false;
	public GameObject item = null;
	public RunningParticleManager itemManager = null;
	public ParticleSystem[] particles = new ParticleSystem[0];	
}

[System.Serializable]
class CreatedItemHolder
{
	public string itemName = "Name";
	public List<CreatedItem> active = new List<CreatedItem>();
}

[System.Serializable]
public class LateDisabledParticle
{
	public string particalName = string.Empty;
	public int particleIndex = -1;
	public bool viewedOnce = false;
}
