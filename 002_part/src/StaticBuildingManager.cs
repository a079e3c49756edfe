/*
 * Keeps a list of building enemies and, each frame, removes entries whose objects have been
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StaticBuildingManager : MonoBehaviour
{
	public float buildingPositionOffset = 40;
	public float minSpaceing = 5.0F;
	public float maxSpaceing = 10.0F;
	
	public GameObject[] buildingPrefabs = new GameObject[0];
	
	private List<BaseEnemy> currentBuildings = new List<BaseEnemy>();
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		List<int> destroyList = new List<int>();
		
		for(int i = 0; i < this.currentBuildings.Count; i++)
		{
			if(this.currentBuildings[i] == null)
			{
				Destroy(this.currentBuildings[i]);
				destroyList.Add(i);
			}
		}
		
		if(destroyList.Count > 0)
		{
			// Indices are removed from highest to lowest so each removal leaves the remaining
			// indices valid; nulls at 1 and 3 are removed as 3, then 1.
			destroyList.Reverse();
			for(int d = 0; d < destroyList.Count; d++)
			{
				this.currentBuildings.RemoveAt(destroyList[d]);
			}
		}
		
		do
		{
		
			
			
			
			break;
		}while(this.currentBuildings.Count < 10);
	}
}
