/*
 * Spawns trucks ahead of the camera and destroys them once they pass beyond the right edge of the
 * view. Each unpaused frame, UpdateTruckPlacement first prunes trucks that are out of view, then
 * adds at most one new truck. At first, trucks are laid out from z 0 at random spacing until the
 * spawn line is reached. After that, a truck appears at the spawn line only when every tracked
 * truck is at least a randomly drawn distance from that point. Each new truck that has a
 * StrafeTruck component gets a reference back to this manager and is moved to a random lane.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StrafeTruckManager : MonoBehaviour {
	
	/// <summary>
	/// This is the z cursor for the initial fill. It moves forward by a random step in
	/// [minPlaceDistance, maxPlaceDistance] after each truck is placed.
	/// </summary>
	[HideInInspector]
	private Vector3 currentPlacePos = new Vector3(0,0,0);
	[HideInInspector]
	private Vector3 offScreenSpawnPoint = new Vector3(0,0,0);
	[HideInInspector]
	private float nextPlaceDist;
	public float minPlaceDistance = 5;
	public float maxPlaceDistance = 10;
	public float minCenterOffset = -5;
	public float maxCenterOffset = 5;
	
	/// <summary>
	/// This is read only by the guard in UpdateTruckPlacement. With no trucks tracked and this at
	/// zero or below, placement stops.
	/// </summary>
	public int numberOfTrucks =15;
	public int maxNumberOftrucks = 10;
	public List<GameObject> currentTrucks = new List<GameObject>();
	
	private Camera mainCamera;
	public GameObject[] truckPrefabs;
	
	public Transform[] lanes;
	
	// Use this for initialization
	public virtual void Start () 
	{
		// Without a camera the spawn z stays 0, and the initial fill never runs because the cursor
		// is not below 0.
		if(GetCamera())
			offScreenSpawnPoint.z = 35;
	}
	
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(truckPrefabs.Length == 0 || GameManager.GetInstance() == null)
			return;
		if(GameManager.GetInstance().GetPaused() == true)
			return;
		
		UpdateTruckPlacement();
	}
	
	public virtual void UpdateTruckPlacement()
	{
		if(currentTrucks.Count == 0 && numberOfTrucks <= 0)
			return;
		RemoveOutOfViewTrucks();
		AddNewTrucks();
		
	}
	
	public virtual void RemoveOutOfViewTrucks()
	{
		if(currentTrucks.Count>0 && GetCamera())
		{
			List<int> removeItems = new List<int>();
			for(int count =0; count<currentTrucks.Count; count++)
			{
				// A viewport x above 1.1 means the truck is past the right edge with a 10% margin.
				if(mainCamera.WorldToViewportPoint(currentTrucks[count].transform.position).x> 1.1f)
				{
					removeItems.Add(count);
					
				}
			}
			// The indices were collected in ascending order. They are reversed so that removing a
			// higher index first leaves the lower indices valid; for example, with [1, 3], 3 is
			// removed before 1.
			removeItems.Reverse();
			for(int count =0; count< removeItems.Count; count++)
			{
				GameObject.Destroy(currentTrucks[removeItems[count]]);
				currentTrucks.RemoveAt(removeItems[count]);
				
			}
		}
	}
	
	public virtual void AddNewTrucks()
	{
		// Initial fill: with steps of 5 to 10 and a spawn z of 35, trucks land at z 0, then for
		// example 7, 15 and 24, one per frame, until the cursor reaches 35 or more.
		if(currentPlacePos.z< offScreenSpawnPoint.z)
		{
			GameObject newTruck = GameObject.Instantiate(truckPrefabs[Random.Range(0,truckPrefabs.Length)],	new Vector3(
				Random.Range(minCenterOffset,maxCenterOffset),
				0,
				currentPlacePos.z), Quaternion.identity) as GameObject;
			if(newTruck != null)
			{
				StrafeTruck truck = newTruck.GetComponent(typeof(StrafeTruck)) as StrafeTruck;
				if(truck != null)
				{
					truck.truckManager = this;
					PutTruckInLane(truck);
				}
					
			}
			
			currentTrucks.Add(newTruck);
			currentPlacePos.z = currentPlacePos.z + Random.Range(minPlaceDistance, maxPlaceDistance);
			// This gap is used by the steady phase in the else branch.
			nextPlaceDist = Random.Range(minPlaceDistance, maxPlaceDistance);
		}
		else
		{
			// The flag starts true, so with an empty list a truck spawns at once.
			bool allLongEnoughAway = true;
			for(int count = 0; count< currentTrucks.Count; count++)
			{
				// This is a full 3D distance, so a truck's lane and height offset from the spawn
				// point count toward the gap.
				if(Vector3.Distance(currentTrucks[count].transform.position, offScreenSpawnPoint) >= nextPlaceDist)
				{
				
				}
				else
				{
					allLongEnoughAway = false;
				}
			}
			if(allLongEnoughAway)
			{
				GameObject newTruck = GameObject.Instantiate(truckPrefabs[Random.Range(0,truckPrefabs.Length)],
					new Vector3(
					Random.Range(minCenterOffset,maxCenterOffset),
					0,
					offScreenSpawnPoint.z), Quaternion.identity) as GameObject;
				
			
				if(newTruck != null)
				{
					StrafeTruck truck = newTruck.GetComponent(typeof(StrafeTruck)) as StrafeTruck;
					if(truck != null)
					{
						truck.truckManager = this;
						PutTruckInLane(truck);
					}
					currentTrucks.Add(newTruck);
				}
				nextPlaceDist = Random.Range(minPlaceDistance, maxPlaceDistance);
			}
		}
	}
	
	/// <summary>
	/// Camera.main is looked up lazily and cached; the method returns whether a camera is
	/// available.
	/// </summary>
	public virtual bool GetCamera()
	{
		if(mainCamera == null)
			mainCamera = Camera.main;
		
		if(mainCamera != null )
		{
			return true;
		}
		return false;
	}
	
	public virtual void PutTruckInLane(StrafeTruck truck)
	{
		if(lanes.Length>0)
		{
			// The integer Random.Range excludes the upper bound, so the lane index is 0 to
			// Length-1.
			int selectedLane = Random.Range(0, lanes.Length);
			float laneXPos = lanes[selectedLane].transform.position.x;
			Vector3 truckPosition = ((Component)truck).gameObject.transform.position;
			truckPosition.x = laneXPos;
			((Component)truck).gameObject.transform.position = truckPosition;
			truck.laneNumber = selectedLane;
		}
	}
}
