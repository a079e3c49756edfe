/*
 * Keeps up to ten rain drops alive, spawning one whenever a countdown set by RainForce expires.
 * SplashWater places new drops apart from the others, and UsedPositions tracks them. KillDrop and
 * RemoveDrop shrink that array when an IndividualDrop fades out.
 */
using UnityEngine;

[System.Serializable]
public class DroplettGen : MonoBehaviour {

public int RainForce = 1;

public Transform DropPreffab;

public float Timer = 0.1f;

public Transform[] UsedPositions;

void Start()
{

}

void Update()
{

if(RainForce == 0)
{
}

// Force 1 respawns every 0.3 s, 2 every 0.1 s and 3 every 0.05 s, while other values never spawn;
// at 60 fps, force 2 spawns about every sixth frame.
if(RainForce == 1)
{
	if(Timer <= 0)
	{
		Timer = 0.3f;
		if(UsedPositions.Length <10)
			GenerateAWater();
	}
}


if(RainForce == 2)
{
	if(Timer <= 0)
	{
		Timer = 0.1f;
		if(UsedPositions.Length <10)
			GenerateAWater();
	}
}


if(RainForce == 3)
{
	if(Timer <= 0)
	{
		Timer = 0.05f;

		if(UsedPositions.Length < 10)
			GenerateAWater();
	}
}

// The timer counts down in every mode, so after a pause it may already be below zero and fire on
// the next frame.
Timer -= Time.deltaTime;
}

public void GenerateAWater()
{

Transform GeneratedObj;

Transform Gspouter = (Transform)Instantiate(DropPreffab,SplashWater(), Quaternion.Euler(90,180,0));

IndividualDrop IndividualDropScript;

IndividualDropScript = (IndividualDrop)Gspouter.GetComponent("IndividualDrop");

// The ID is the index the drop takes in the grown array, e.g. 3 when three drops already exist.
IndividualDropScript.DropplettID = UsedPositions.Length;

IndividualDropScript.TargetScrip = this;

GeneratedObj = Gspouter;


		Transform[] ar = new Transform[UsedPositions.Length + 1];

			// Copy from one to the other

			if(UsedPositions.Length != 0)
			{
				for (int ij = 0; ij < UsedPositions.Length; ij++) {
					ar[ij] = UsedPositions[ij];
				}
	
				// Poke the new entry in

				ar[UsedPositions.Length] = GeneratedObj;
			}
			else
			{
				ar[0] = GeneratedObj;
			}

	UsedPositions = ar;

}

public void KillDrop(Transform DropID)
{
	for(var i = 0; i < UsedPositions.Length; i++)
	{
		if(DropID.position.x == UsedPositions[i].position.x)
			RemoveDrop(i);
	}
}

public void RemoveDrop(int DropID)
{
	// Drops index DropID: a length of 3 with DropID 0 leaves old entries 1 and 2.
	Transform[] ar = new Transform[UsedPositions.Length - 1];
	for(var i = 0; i < UsedPositions.Length; i++)
	{
		if(i < DropID)
			ar[i] = UsedPositions[i];
		if(i > DropID)
			ar[i-1] = UsedPositions[i];
	}

	UsedPositions = ar;
}

public Vector3 SplashWater()
{

Vector3 SpawnPosition = new Vector3();

bool SpawnReAssign = false;

	// Retries the whole point, with x kept inside (-2, 2) and y inside (-200.5, -197.5), until it
	// is at least 1 unit from every tracked drop.
	while(SpawnReAssign == false)
	{
	SpawnReAssign = true;

	SpawnPosition.x = Random.Range(-4.5f,4.5f);

	while(SpawnPosition.x >= 2 || SpawnPosition.x <= -2)
		SpawnPosition.x = Random.Range(-4.5f,4.5f);

	SpawnPosition.y = Random.Range(-202.5f,-196.5f);

	while(SpawnPosition.y >= -197.5f || SpawnPosition.y <= -200.5f)
		SpawnPosition.y = Random.Range(-202.5f,-196.5f);

	SpawnPosition.z = 5;

		if(UsedPositions != null)
		{
			for(var i = 0; i < UsedPositions.Length; i++)
			{
				if(UsedPositions != null)
				{
				var distSp  = Vector3.Distance(SpawnPosition,UsedPositions[i].transform.position);

					if(distSp < 1)
						SpawnReAssign = false;
				}
			}
		}
	}

return(new Vector3(SpawnPosition.x,SpawnPosition.y,SpawnPosition.z));

}
}
