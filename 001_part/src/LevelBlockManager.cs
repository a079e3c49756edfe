using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The strafing or bombing level's manager. LevelLoad, on the same object, fills it from the level
/// file; the ground blocks, enemies, camera, train and truck managers and the game manager read
/// it. blockOffset.z is the level's scroll, which GameManager advances each frame.
/// </summary>
[System.Serializable]
public class LevelBlockManager : MonoBehaviour {

	public string levelPath = string.Empty;
	public bool useDebugFile = false;
	public Vector3 blockOffset = new Vector3();
	public Camera mainCam = null;

	public List<GameLayoutItem> itemData = new List<GameLayoutItem>();
	public List<GameLayoutItem> truckData = new List<GameLayoutItem>();
	public List<Vector3> truckLaneData = new List<Vector3>();
	public List<BombingTargetNameItem> bombNames = new List<BombingTargetNameItem>();

	// Strafing target counts, for the score menu
	public int infantryCount = 0;
	public int truckCount = 0;
	public int truckMedicCount = 0;
	public int artilleryTruckCount = 0;
	public int trainCount = 0;
	public int artilleryCarrageCount = 0;
	public int carrageCount = 0;
	public int buildingCount = 0;
	public int buildingMedickCount = 0;
	public int fodderCount = 0;
	public int shipCount = 0;
	public int submarineCount = 0;
	public int artilleryCount = 0;
	public int bombingAircraftCount = 0;

	// Bombing target counts
	public int bombingTrucks = 0;
	public int bombingMedicTrucks = 0;
	public int bombingMedicBuildings = 0;
	public int bombingStaticPlanes = 0;
	public int bombingDynamicPlanes = 0;
	public int bombingTurretss = 0;
	public int bombingBuildings = 0;
	public int bombingTrains = 0;
	public int bombingBattleShips = 0;
	public int bombingAirAttackers = 0;

	/// <summary>
	/// 0 day, 1 morning, 2 fog.
	/// </summary>
	public int weatherIndex = 0;
	public string bombingImageName = string.Empty;
	public int onOfBombingTargets = 0;
	public int noOfBombs = 0;
	public bool bombingSea = false;
	public bool raining = false;
	public bool dusty = false;
	public LevelLayoutData.EnemyTypes strafePrimaryTarget = LevelLayoutData.EnemyTypes.NA;

	// Train handed to StrafeLoadedTrainManager
	public bool tainBitsSet = false;
	public List<GameObject> trainBitsList = new List<GameObject>();
	public Vector3 trainStartPosition = new Vector3();

	// Level start and end points handed to GameManager
	public bool gameStartEndSet = false;
	public Vector3 gameStartPos = new Vector3();
	public Vector3 gameEndPos = new Vector3();

	[System.NonSerialized]
	static LevelBlockManager instance = null;

	/// <summary>
	/// The manager in the scene, or null in a scene without one.
	/// </summary>
	public static LevelBlockManager GetInstance()
	{
		if(instance == null)
			instance = FindObjectOfType(typeof(LevelBlockManager)) as LevelBlockManager;
		return instance;
	}

	public void SetTrainInTrainManager(List<GameObject> trainObjects, Vector3 trainStartPos)
	{
		trainBitsList = trainObjects;
		trainStartPosition = trainStartPos;
		tainBitsSet = true;
	}

	public void SetStartEndPositions(Vector3 start, Vector3 end)
	{
		gameStartPos = start;
		gameEndPos = end;
		gameStartEndSet = true;
	}

	[System.Serializable]
	public class GameLayoutItem {
		public string itemIdentifierResouce = string.Empty;
		public string itemIdentifierBundle = string.Empty;
		public Vector3 position = new Vector3();
		public Vector3 scale = new Vector3();
		public Quaternion rotation = new Quaternion();
		public List<SoldirePointItem> soldierNodes = new List<SoldirePointItem>();
		/// <summary>
		/// Set by StrafeLoadTruckManager once it has built the truck.
		/// </summary>
		public bool created = false;
	}

	[System.Serializable]
	public class SoldirePointItem {
		public int index = 0;
		public Vector3 position = new Vector3();
		public bool fireNode = true;
	}

	[System.Serializable]
	public class BombingTargetNameItem {
		public string itemIdentifier = string.Empty;
		public Vector3 position = new Vector3();
		public string targetName = string.Empty;
	}
}
