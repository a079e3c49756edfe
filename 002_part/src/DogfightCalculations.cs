using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class DogfightCalculations : MonoBehaviour
{
	// allied or foe
	// formation: number of planes and how they align
	[NonSerialized]
	public static List<Vector3> UsedPositions = new List<Vector3>();
	
	public static Vector3 GetPlaneLocation(int AllyorFoe, int FormationSpecs)
	{
		// design basic formation y here
		Vector3 tempLoc = new Vector3(0,0,0);
	
		if(AllyorFoe == 1)
		if(FormationSpecs == 0)
		{
			// any place, but front half
			tempLoc.z = UnityEngine.Random.Range(100, 200);
			tempLoc.y = UnityEngine.Random.Range(90, 110);
			tempLoc.x = UnityEngine.Random.Range(-100, 100);
		}
		
		if(AllyorFoe == 0)
		if(FormationSpecs == 0)
		{
			// any place, but back half
			tempLoc.z = UnityEngine.Random.Range(-100, -200);
			tempLoc.y = UnityEngine.Random.Range(90, 110);
			tempLoc.x = UnityEngine.Random.Range(-100, 100);
		}
		
		// Any combination other than the two handled here returns the origin.
		return tempLoc;
	}
	
	
	

	// perameters are ally or nayself cause I don't want duplicates
	// also objecttype so I can pass location for bomb target
	public static Vector3 CalcDogfightLocation
	(
		bool Ally, 
		int ObjectType,
		bool playerPlane)
	{
		if(UsedPositions == null)
			UsedPositions = new List<Vector3>();
	
		// design basic formation y here
		Vector3 tempLoc = new Vector3(0,0,0);
	
	
		bool FreeSpace = false;
		// At most ten attempts are made. After that the last spot is used even if it overlaps
		// another plane.
		int loopEscape = 10;
	
		while(FreeSpace == false)
		{
			FreeSpace = true;
	
			if(Ally == true)
			{
				// to the south
				tempLoc.z = UnityEngine.Random.Range(-1250, -1450);
				tempLoc.x = UnityEngine.Random.Range(-30 * DogfightController.LevelSize, 30 * DogfightController.LevelSize);
			}
			else
			{
				// to the north
				tempLoc.z = UnityEngine.Random.Range(100 * DogfightController.LevelSize, 200 * DogfightController.LevelSize);
				tempLoc.x = UnityEngine.Random.Range(-100 * DogfightController.LevelSize, 100 * DogfightController.LevelSize);
			}
			
			// small formation height difference
			if(ObjectType == 0) // just planes
			{
				if(!DogfightController.TutorialMission)
					tempLoc.y = UnityEngine.Random.Range(90 * DogfightController.LevelSize, 110 * DogfightController.LevelSize);
				else
				{
					tempLoc.z = UnityEngine.Random.Range(-1400, -1650);
					tempLoc.y = UnityEngine.Random.Range(25 * DogfightController.LevelSize, 40 * DogfightController.LevelSize);
				}
			}
			else if(ObjectType == 1) // just bombers
			{
				tempLoc.y = 0;
			}
			
			// all planes start +15 in randomn stuff
			// so after adding the height formations should be good
			// the player is always first, so let their spot be immuatable
			if(playerPlane == true)
			{
				tempLoc.x = UnityEngine.Random.Range(-30 * DogfightController.LevelSize, 30 * DogfightController.LevelSize);
				tempLoc.y = UnityEngine.Random.Range(90 * DogfightController.LevelSize, 110 * DogfightController.LevelSize);
				tempLoc.z = -1250;
			}
			
			
			
			// check if anone else is there
			if(UsedPositions != null)
			{
				for(int i = 0; i < UsedPositions.Count; i++)
				{
					if(UsedPositions != null)
					{
						float planeDist = Vector3.Distance(tempLoc, UsedPositions[i]);
					
						// Spots must be at least 20 × LevelSize apart.
						if(planeDist < 20 * DogfightController.LevelSize)
						{
							FreeSpace = false;
						}
					}
				}
			}
			
			
			
			loopEscape--;
			if(loopEscape <= 0)
				FreeSpace = true;
		}
		
		// record loc
		UsedPositions.Add(tempLoc);
		
		
		// return loc
		return tempLoc;
	}
}
