using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TrainStrct
{
	public enum TypeEnum
    {
		TRAIN,
		SAFE,
		DANGER
	}

	public TypeEnum type;
	/// <summary>
	/// Index into the safe or danger prefab array for its type; -1 for the engine.
	/// </summary>
	public int index;
}

public class StrafeTrainBuildingManager : MonoBehaviour
{
	public Camera mainCamera;		// Track the main camera

	// The prefab for the train engine
	public GameObject trainEnginePrefab;

	// The array of safe train prefabs that can be spawned
	public GameObject[] safeCarragePrefabs;
	// The array of danger train prefabs that can be spawned
	public GameObject[] dangerCarragePrefabs;

	public int noOfSafeCarages = 5;		// The total number of safe carages to spawn
	public int noOfDangerCarrages = 5;	// The total number of danger carages to spawn

	// Used to track the train carrages that should be spawned
	public List<GameObject> currentTrain = new List<GameObject>();

	// The total number of train carages to build at any one time
	public int builtTrainLength = 10;

	// The total number of train carages that can potentially be build
	public int trainLength = 30;

	public float carrageGap = 0.2f;					// The spacing between the train bits

	public Vector3 currentPlacePos = new Vector3(0,0,0);	// Used to track the current place of the train to build

	// Randam variables for creating the train

	public int maxConsecutiveDanger = 2;	// The maximum of consecutive danger carriages
	private int currentConsecutiveDanger;	// The current amount of consecutive danger

	public int maxConsecutiveSafe = 3;		// The maximum of consecutive safe carriages
	private int currentConsecutiveSafe;		// The current amount of consecutive  safe

	public StrafeTrainEngineMovement trainParent;	// This is set when spawning the train

	public List<TrainStrct> trainData = new List<TrainStrct>();

	// Use this for initialization
	public virtual void Start()
    {
		// The data is built once at start; Update then builds carriages from it a few at a time.
		CreateSemiRandomTrain();

		// Build any trains you can
		UpdateBuiltTrain();

		if(mainCamera == null)
			mainCamera = Camera.main;
	}
	
	// Update is called once per frame
	public virtual void Update()
    {
		// Update the trains
		UpdateBuiltTrain();
	}

	/// <summary>
	/// Starts with the engine, then adds safe and danger entries, limiting runs of one kind.
	/// </summary>
	public virtual void CreateSemiRandomTrain()
    {
		// Add the train
		var trainData = new TrainStrct();
		trainData.type = TrainStrct.TypeEnum.TRAIN;
		trainData.index = -1;

		this.trainData.Add(trainData);

		// Build the rest of the bits
		while(this.trainData.Count < trainLength)
		{
			// The first of the the add train bit s is to set using the max consecutive
			if(currentConsecutiveDanger == maxConsecutiveDanger)
			{
				// We have reached the maximum danger, now time out with some safe
				var newBit = new TrainStrct();
				newBit.type = TrainStrct.TypeEnum.SAFE;
				// When the danger limit is hit, a safe entry is forced, then a random entry is
				// still added in the same pass, so the list may end one past trainLength.
				newBit.index = Random.Range(0, safeCarragePrefabs.Length);

				this.trainData.Add(newBit);

				currentConsecutiveSafe = 1;
				currentConsecutiveDanger = 0;
			}
			else if(currentConsecutiveSafe == maxConsecutiveSafe)
			{
				// We have reached the maximum safe, now time out with some danger
				var newBit = new TrainStrct();
				newBit.type = TrainStrct.TypeEnum.DANGER;
				newBit.index = Random.Range(0, dangerCarragePrefabs.Length);

				this.trainData.Add(newBit);

				currentConsecutiveDanger = 1;
				currentConsecutiveSafe = 0;
			}

			// Create some random danger or safe setting
			if(Random.Range(0,20) > 10)
            {
				// Add danger
				var dangerData = new TrainStrct();
				dangerData.type = TrainStrct.TypeEnum.DANGER;
				dangerData.index = Random.Range(0, dangerCarragePrefabs.Length);

				this.trainData.Add(dangerData);

				// Work out the offset
				currentConsecutiveDanger++;
				currentConsecutiveSafe = 0;
			}
			else
			{
				// Add safe
				var safeData = new TrainStrct();
				safeData.type = TrainStrct.TypeEnum.SAFE;
				safeData.index = Random.Range(0, safeCarragePrefabs.Length);

				this.trainData.Add(safeData);

				// Work out the offset
				currentConsecutiveSafe++;
				currentConsecutiveDanger = 0;
			}
		}
	}

	/// <summary>
	/// Builds exactly the set number of safe and danger entries in random order; the counts run
	/// down to zero, so a second call adds only the engine.
	/// </summary>
	public virtual void CreateRandomTrain()
    {
		// Add the train part at the front
		var trainData = new TrainStrct();
		trainData.type = TrainStrct.TypeEnum.TRAIN;
		trainData.index = -1;

		this.trainData.Add(trainData);

		int totalToAdd = noOfSafeCarages + noOfDangerCarrages;

		for(int i = 0; i < totalToAdd; i++)
        {
			if(noOfSafeCarages > 0 && noOfDangerCarrages > 0)
            {
				// Must just pick one randomly
				if(Random.Range(0,10) > 5)
				{
					var newTrainData = new TrainStrct();
					newTrainData.type = TrainStrct.TypeEnum.DANGER;
					newTrainData.index = Random.Range(0, dangerCarragePrefabs.Length);

					this.trainData.Add(newTrainData);

					noOfDangerCarrages--;
				}
				else
				{
					var newTrainData = new TrainStrct();
					newTrainData.type = TrainStrct.TypeEnum.SAFE;
					newTrainData.index = Random.Range(0, safeCarragePrefabs.Length);

					this.trainData.Add(newTrainData);

					noOfSafeCarages--;
				}
            }
			else if(noOfSafeCarages > 0)
			{
				var newTrainData = new TrainStrct();
				newTrainData.type = TrainStrct.TypeEnum.SAFE;
				newTrainData.index = Random.Range(0, safeCarragePrefabs.Length);

				this.trainData.Add(newTrainData);

				noOfSafeCarages--;
			}
			else if(noOfDangerCarrages > 0)
			{
				var newTrainData = new TrainStrct();
				newTrainData.type = TrainStrct.TypeEnum.DANGER;
				newTrainData.index = Random.Range(0, dangerCarragePrefabs.Length);

				this.trainData.Add(newTrainData);

				noOfDangerCarrages--;
			}
		}
	}

	// This checks the current built train to see if any of it should be destroyed, 
	// and check if new train carrages should be added
	public virtual void UpdateBuiltTrain()
    {
		// Check if you only have the train engine prefab
		if(trainData.Count <= 0 && currentTrain.Count <= 0)
        {
			// You are built and the game is over
			Destroy(trainParent);
        }
		else
        {
			// Fix the poisiton of the current place so it matches the train intitially
			if(currentTrain.Count > 1)
			{
				// With more than one built car, spawning carries on from the last built car's end
				// instead of the stored position.
				currentPlacePos = currentTrain[currentTrain.Count - 1].transform.position;

				// Adjust for the current train's length, and the gap between the train bits
				var tempTrain = (BaseStrafeTrainMovement) currentTrain[currentTrain.Count - 1].GetComponent(typeof(BaseStrafeTrainMovement));
				currentPlacePos.z += tempTrain.length / 2 + carrageGap;
			}

			//anything that is off screen will be removed
			// We store an array to track the element numbers of the current train list to remove
			var removeElements = new List<int>();
			for(int i =0; i < currentTrain.Count; i++)
			{
				// Viewport x above 1 means the car has gone past the right edge of the screen.
				var screenPos = mainCamera.WorldToViewportPoint(currentTrain[i].transform.position);

				if(screenPos.x > 1.0f)
				{
					// Indices are taken in ascending order; reversing them lets RemoveAt go from
					// the end so the indices still to come stay valid.
					removeElements.Add(i);
				}
			}

			// Reverse the list before removing
			removeElements.Reverse();

			for(int i = 0; i < removeElements.Count; i++)
			{
				Destroy(currentTrain[removeElements[i]]);
				currentTrain.RemoveAt(removeElements[i]);
			}

			// Create new carriage if needed
			if(trainData.Count <= 0)
				return;

            // Create some new carragges that need to spawn
            while(currentTrain.Count < builtTrainLength && trainData.Count > 0)
            {
				// First check the data to see whast it is
				var currentData = this.trainData[this.trainData.Count - 1];

				if(currentData.type == TrainStrct.TypeEnum.TRAIN)
				{
					// Add the train prefab
					if(trainEnginePrefab != null)
					{
						// Create the train engine, and hook it up to the other train bits
						var newTrain = (GameObject)Instantiate(trainEnginePrefab);

						// Couple the train bits
						CoupleTrain(newTrain);

						// Add the train engine to the built train
						currentTrain.Add(newTrain);
					}

					// Remove the data part
					this.trainData.RemoveAt(this.trainData.Count - 1);
				}
				else if(currentData.type == TrainStrct.TypeEnum.DANGER)
				{
					// Get the danger carriage
					var index = currentData.index;

					// Entries with out-of-range indices, as from an empty prefab array, are
					// dropped without building anything.
					if(index >= 0 && index < dangerCarragePrefabs.Length)
					{
						var newCarriage = (GameObject)Instantiate(dangerCarragePrefabs[index]); 
						// Couple the train bits
						CoupleTrain(newCarriage);

						// Add the carriage to the built train
						currentTrain.Add(newCarriage);
					}

					// Remove the data part
					this.trainData.RemoveAt(this.trainData.Count - 1);
				}
				else if(currentData.type == TrainStrct.TypeEnum.SAFE)
				{
					// Get the safe carriage
					var index = currentData.index;

					if(index >= 0 && index < safeCarragePrefabs.Length)
					{
						var newCarriage = (GameObject)Instantiate(safeCarragePrefabs[index]); 
						// Couple the train bits
						CoupleTrain(newCarriage);

						// Add the carriage to the built train
						currentTrain.Add(newCarriage);
					}

					// Remove the data part
					this.trainData.RemoveAt(this.trainData.Count - 1);
				}
			}
		}
	}

	/// <summary>
	/// Puts the new car ahead of the last built one and makes the engine pull it, so the most
	/// recent car always sits behind the engine.
	/// </summary>
	public virtual void CoupleTrain(GameObject newTrain)
    {
		// Is the current train empty or not
		if(currentTrain.Count > 0)
        {
			// Get the last train
			var lastTrain = (BaseStrafeTrainMovement)currentTrain[currentTrain.Count - 1].GetComponent(typeof(BaseStrafeTrainMovement)) as BaseStrafeTrainMovement;
			var newTrainLink = (BaseStrafeTrainMovement)newTrain.GetComponent(typeof(BaseStrafeTrainMovement)) as BaseStrafeTrainMovement;

			if(lastTrain != null && newTrainLink != null)
			{
				// Link that train up
				lastTrain.puller = newTrainLink;
				newTrainLink.next = lastTrain;

				// Place the new train, and set the next place to spawn in depending on its length
				currentPlacePos.z += newTrainLink.length / 2;
				// The place position moves on by half the length before and after, plus the gap,
				// to sit cars end to end.
				newTrain.transform.position = currentPlacePos;
				currentPlacePos.z += newTrainLink.length / 2 + carrageGap;

				// Hook it up to the train engine so it moves correctly
				trainParent.next = newTrainLink;
			}
		}
		else
        {
			// The first car is placed at the current position as it stands, with no half-length
			// offset first.
			newTrain.transform.position = currentPlacePos;

			var newTrainLink = (BaseStrafeTrainMovement)newTrain.GetComponent(typeof(BaseStrafeTrainMovement)) as BaseStrafeTrainMovement;
			if(newTrainLink != null)
			{
				trainParent.next = newTrainLink;
				newTrainLink.puller = trainParent;

				currentPlacePos.z += newTrainLink.length / 2 + carrageGap;
			}
		}
	}
}
