/*
 * Spawns the level's trucks and keeps a shared front-to-back order for them. Start instantiates
 * each truck that LevelBlockManager lists from Resources, places it, takes over the level's lane
 * positions and snaps every truck onto its nearest lane. Each Update sorts the static otherTrucks
 * list by z and writes each truck's index back into it, which StrafeLoadTruck uses to find the
 * truck ahead. Trucks also call GetNearestLane to snap to a lane.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class StrafeLoadTruckManager : MonoBehaviour
{
	public List<StrafeLoadTruck> currentTrucks = new List<StrafeLoadTruck>();

    [NonSerialized]
    public static List<StrafeLoadTruck> otherTrucks = new List<StrafeLoadTruck>();

	public List<Vector3> truckLanes = new List<Vector3>();

    bool truckCheckDone;

	bool trucksGot;

    public virtual void OnEnable()
    {
        otherTrucks.Clear();
    }

	public virtual void Start()
	{
		this.SetUpTrucks();
	}
	
    public virtual void Update()
    {
        if(otherTrucks.Count == 0 && !this.truckCheckDone)
        {
            // The scene search runs only while the list is empty and only once per manager,
            // guarded by truckCheckDone.
            otherTrucks = new List<StrafeLoadTruck>((StrafeLoadTruck[])FindObjectsOfType(typeof(StrafeLoadTruck)));

            this.truckCheckDone = true;
        }

        // Re-sorted every frame because trucks move and overtake.
        otherTrucks.Sort(SortTrucks);

        for (int t = 0; t < otherTrucks.Count; t++)
        {
            otherTrucks[t].heldListIndex = t;
        }
    }

	int SortTrucks(StrafeLoadTruck a, StrafeLoadTruck b)
	{
		// Comparing b before a gives descending z: trucks at z 30, 10 and 20 end up ordered 30,
		// 20, 10, with indices 0, 1, 2.
		return b.gameObject.transform.position.z.CompareTo(a.gameObject.transform.position.z);
	}

	void SetUpTrucks()
	{
		if( !this.trucksGot )
		{
			LevelBlockManager blockManager = LevelBlockManager.GetInstance();
			
			if(blockManager != null)
			{
				if( !RuntimeServices.EqualityOperator(blockManager.truckData, null) )
				{
					for( int m = 0; m < blockManager.truckData.Count; m++)
					{
						GameObject newC = (GameObject)Resources.Load(blockManager.truckData[m].itemIdentifierResouce, typeof(GameObject));
						
						if(newC != null)
						{
							GameObject createTruck = (GameObject)UnityEngine.Object.Instantiate(newC);
							
							if(createTruck != null)
							{
								createTruck.transform.position = blockManager.truckData[m].position;
								createTruck.transform.rotation = blockManager.truckData[m].rotation;
								createTruck.transform.localScale = blockManager.truckData[m].scale;
								
								// created is set only after a successful instantiate.
								blockManager.truckData[m].created = true;
								
								StrafeLoadTruck newSLT = (StrafeLoadTruck)createTruck.GetComponent<StrafeLoadTruck>() as StrafeLoadTruck;
								
								if(newSLT != null)
								{
									this.currentTrucks.Add(newSLT);
								}
							} else
							{
								Debug.Log("Error could not Instantiate: " + blockManager.truckData[m].itemIdentifierResouce + " found in Resources though");
							}
							
						} else
						{
							Debug.Log("Error could not find: " + blockManager.truckData[m].itemIdentifierResouce + " in Resources");
						}
					}
					
					if( !RuntimeServices.EqualityOperator(blockManager.truckLaneData, null ) )
					{
                        // The list is shared by reference with the block manager, not copied.
                        this.truckLanes = blockManager.truckLaneData;
                    }
					
					this.trucksGot = true;
				}
            }

            // Runs on every call, even without block data, linking each listed truck back to this
            // manager.
            for(int t = 0; t < this.currentTrucks.Count; t++)
            {
                Vector3 truckPos = this.currentTrucks[t].transform.position;
                truckPos.x = this.GetNearestLane(this.currentTrucks[t].transform.position.x);
                this.currentTrucks[t].transform.position = truckPos;

                this.currentTrucks[t].truckManager = this;
            }
		}
	}
	
	public virtual float GetNearestLane(float curX)
	{
		float curDist = 0;

		bool first = true;
		int curLane = 0;
		
		for(int t = 0; t < this.truckLanes.Count; t++)
		{
			if(first)
			{
				// Only x counts, since both points have y at 0. For example, lanes at x -3, 0 and
				// 3 with curX 1.2 give distances 4.2, 1.2 and 1.8, and the method returns 0.
				curDist = Vector3.Distance(new Vector2(curX, 0), new Vector2(this.truckLanes[t].x, 0) );
				
				first = false;
				curLane = t;
			} else
			{
				float newDist = Vector3.Distance(new Vector2(curX, 0), new Vector2(this.truckLanes[t].x, 0) );
				
				// Strict less-than keeps the earlier lane on a tie.
				if( newDist < curDist )
				{
					curDist = newDist;
					curLane = t;
				}
			}
			
			
			
		}
		
		if(!first)
		{
			return this.truckLanes[curLane].x;
		}
		
		// With no lanes there is nothing to snap to, so x 0 is returned.
		return 0;
	}
	
	public virtual void Main()
	{
	}
}
