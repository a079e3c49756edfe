/*
 * Spawns a one-shot burst of drops with a random shout sound each time GenSplatt is set. Outside
 * mobile builds, Update fills UsedPositions up to ten drops through GenerateAWater. GenerateAWater
 * places each drop with SplashWater and gives it a back-reference. When a drop fades it calls
 * KillDrop, which finds it by x position and has RemoveDrop shrink the array.
 */
using UnityEngine;

[System.Serializable]
public class BloodOillGen : MonoBehaviour {

public int RainForce = 1;

public Transform DropPreffab;

public bool GenSplatt = false;

public Transform[] UsedPositions;

public AudioClip[] ShoutEffects;

public AudioSource AudioObject;

public float Timer = 0.1f;

void Start()
{

}

void Update()
{
if(GenSplatt == true)
{
// Sets this object's own audio source volume to SFX times master, so levels of 0.8 and 0.5 give
// 0.4.
audio.volume = saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster * 1;

	AudioObject.clip = ShoutEffects[Random.Range(0,ShoutEffects.Length)];

	AudioObject.Play();

	// On mobile (the iPhone build) only the sound plays and no drops are made.
	if(GlobalVars.BuildDevice() == buildDevices.Mobile)
	{
	GenSplatt = false;
	}
	else
	{
		// Ten attempts are made, but the length check caps the set at ten drops; with 7 present,
		// only 3 are added.
		for(var i = 0; i <10; i++)
		{
			if(UsedPositions.Length < 10)
				GenerateAWater();
		}
		
		GenSplatt = false;
	}

}

}

public void GenerateAWater()
{
Transform GeneratedObj;

Transform Gspouter = (Transform)Instantiate(DropPreffab,SplashWater(), Quaternion.Euler(90,180,0));

BloodDrop BloodDropScript;

BloodDropScript = (BloodDrop)Gspouter.GetComponent("BloodDrop");

BloodDropScript.DropplettID = UsedPositions.Length;

BloodDropScript.TargetScrip = this;

GeneratedObj = Gspouter;


		// Grows the array by one: with 3 entries, a 4-slot copy receives the new drop at index 3,
		// matching the DropplettID it was given.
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
	// Builds a copy one shorter that skips DropID: a length of 4 with DropID 1 keeps old entries
	// 0, 2 and 3.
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

	// Draws x inside (-2, 2) and y inside (-200.5, -197.5) by rejection, fixes z at 5, and repeats
	// until the point is at least 1 unit from every tracked drop.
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
