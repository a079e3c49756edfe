using UnityEngine;
using System.Collections.Generic;

public class StrafeLoadedTrainManager : MonoBehaviour
{
	// The semi random prefabs that spawn in to make this random train
	public List<GameObject> trainPrefabs = new List<GameObject>();
	public Camera mainCamera;				// track the main camera for removing and spawn control

	public float carrageGap = 0.2f; // The gap to have beween cars

	// The current position to spawn new trian carrages
	public Vector3 currentPlacePos = new Vector3(0,0,0);

	public StrafeTrainEngineMovement trainMover;	// track the train pull mover for trianing the movements

	// used to track the last added train carrage
	StrafeCarrageMovement lastAdded;

	// Use this for initialization
	public virtual void Start()
    {
	}
	
	// Update is called once per frame
	public virtual void Update()
    {
		// See if you need to pull or remove any train bits
		GetTrainBits();
		// Must run after GetTrainBits so a newly loaded train list is spawned in the same frame.
		UpdateTrain();
	}

	// Updates by checking to see if you need to unload or load any train carrages
	private void UpdateTrain()
	{
		// Spawn any train bits off the end of the list
		while(trainPrefabs.Count > 0)
        {
			// Takes from the end of the list, so the last prefab listed is spawned first.
			var newTrainBit = trainPrefabs[trainPrefabs.Count - 1];
			trainPrefabs.RemoveAt(trainPrefabs.Count - 1);

			if(newTrainBit != null)
			{
				var newTrainBitObj = Instantiate(newTrainBit) as GameObject;

				var trainComp = (StrafeCarrageMovement)newTrainBitObj.GetComponent(typeof(StrafeCarrageMovement));

				float adjLen = 0.0f;
				if(trainComp != null)
				{
					// Half the length goes before the centre and half after, so carriages sit end
					// to end; with length 3 and gap 0.2 the next centre is 3.2 further on.
					adjLen = trainComp.length / 2;

					/// Do the Links
					if(lastAdded == null)
					{
						// You are first set it up to follow the trainPuller
						trainComp.puller = trainMover;
						trainMover.next = trainComp;
					}
					else
					{
						// link to the last train bit
						lastAdded.puller = trainComp;
						// Each new carriage goes to the front: the engine pulls it, and it pulls
						// the one added before.
						trainComp.next = lastAdded; 

						trainComp.puller = trainMover;
						trainMover.next = trainComp;
					}

					// Save off the last added train bit
					lastAdded = trainComp;
				}

				// Spawn the current prefab
				currentPlacePos.z += adjLen;
				// Items with no carriage component take no length, only the gap.
				newTrainBitObj.transform.position = currentPlacePos;
				currentPlacePos.z += adjLen + carrageGap;
			}
		}

		// update the current placement with
		currentPlacePos.z += GameManager.GetInstance().GetWorldMovement();
	}

	// Used to grab the current train set on the level
	private void GetTrainBits()
    {
		LevelBlockManager levelManager = LevelBlockManager.GetInstance();
		if(levelManager != null && levelManager.tainBitsSet)
        {
			if(levelManager.trainBitsList != null)
            {
				// The level list is shared, not copied, so the removals in UpdateTrain also empty
				// the level manager's list.
				trainPrefabs = levelManager.trainBitsList;
				// Reset every frame while the level reports its train set, so the place position
				// follows the level's start rather than building up.
				currentPlacePos = levelManager.trainStartPosition;
            }
        }
	}

	// get the current instance of the loaded train manager
	[System.NonSerialized]
	static private StrafeLoadedTrainManager instance = null;

	/// <summary>
	/// Lazily finds or creates the single manager; with more than one in the scene the first found
	/// is used.
	/// </summary>
	static public StrafeLoadedTrainManager GetInstance()
	{
		if(instance == null)
		{
			StrafeLoadedTrainManager[] managers = FindObjectsOfType(typeof (StrafeLoadedTrainManager)) as StrafeLoadedTrainManager[];
			if(managers.Length == 0)
			{
				GameObject trainManagerObj = new GameObject("Strafe Loaded Train Manager");
				// A new object is made when none exists, so this call never returns null.
				instance = trainManagerObj.AddComponent("StrafeLoadedTrainManager") as StrafeLoadedTrainManager;
				return instance;
			}
			else if(managers.Length == 1)
			{
				instance = managers[0];
			}
			else
			{
				instance = managers[0];
			}
		}
		else
			return instance;

		return instance;
	}
}
