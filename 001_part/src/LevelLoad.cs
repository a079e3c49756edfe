/*
 * Reads a GameLayoutData level from XML when enabled and hands it to the LevelBlockManager on the
 * same object. OnEnable picks the source. With a non-empty levelPath it loads a Resources asset
 * under "Level Files/", or AutoLevel.xml in the Documents folder when useDebugFile is set. With an
 * empty path it uses the inspector-assigned rawText. It then passes layout items, train and truck
 * data, menu counts, weather and bombing names to the manager. Layout items are handed over
 * gradually, and currentIndex remembers how far through the list this has got.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelLoad : MonoBehaviour {

	public GameLayoutData data;
	public string path;
	/// <summary>
	/// Threshold compared with item z plus the manager's blockOffset.z; items below it are handed
	/// over.
	/// </summary>
	public float loadSize = 2.0f;

	public TextAsset rawText;

	LevelBlockManager mnger;
	/// <summary>
	/// Index of the next itemData entry to hand over. OnEnable does not reset it, so re-enabling
	/// carries on from where the list stopped.
	/// </summary>
	int currentIndex;

	void OnEnable() {
		mnger = GetComponent<LevelBlockManager>();
		path = mnger.levelPath;

		// A non-empty levelPath takes priority over rawText. If the asset or debug file is
		// missing, data keeps whatever value it had.
		if (path != string.Empty) {
			if (!mnger.useDebugFile) {
				rawText = Resources.Load<TextAsset>("Level Files/" + path);
				if (rawText != null) {
					data = Serialization.RawDeserialize<GameLayoutData>(rawText.ToString());
				}
			}
			else {
				System.String debugFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "//AutoLevel.xml"; 
				if (System.IO.File.Exists(debugFilePath)) {
					data = Serialization.RawDeserialize<GameLayoutData>(System.IO.File.ReadAllText(debugFilePath));
				}
			}
		}
		else {
			if (rawText != null) {
				data = Serialization.RawDeserialize<GameLayoutData>(rawText.ToString());
			}
			else {
				// With neither a path nor rawText there is nothing to load, so none of the
				// hand-over steps below run.
				return;
			}
		}

		// Hands over the first batch at once instead of waiting for the first Update.
		UpdatedLoadedTiles();
		GiveLevelDataToManager();
		GiveMenuData();
		SetStrafeWeather();
		GiveBombingNames();
	}

	void GiveBombingNames() {
		// Appends to mnger.bombNames without clearing it, converting each entry to the manager's
		// own item type.
		foreach (var bombItem in data.bombingTargetNamesList) {
			LevelBlockManager.BombingTargetNameItem bItem = new LevelBlockManager.BombingTargetNameItem();
			bItem.itemIdentifier = bombItem.itemIdentifier;
			bItem.position = bombItem.position;
			bItem.targetName = bombItem.targetName;
			mnger.bombNames.Add(bItem);
		}
	}

	/// <summary>
	/// Copies the per-type enemy counts and bombing counts into the manager, field for field, with
	/// no checks.
	/// </summary>
	void GiveMenuData() {
		mnger.infantryCount     = data.infantryCount;
		mnger.truckCount        = data.truckCount;
		mnger.truckMedicCount   = data.truckMedicCount;
		mnger.artilleryTruckCount = data.artilleryTruckCount;
		mnger.trainCount        = data.trainCount;
		mnger.artilleryCarrageCount = data.artilleryCarrageCount;
		mnger.carrageCount      = data.carrageCount;
		mnger.buildingCount     = data.buildingCount;
		mnger.buildingMedickCount = data.buildingMedickCount;
		mnger.fodderCount       = data.fodderCount;
		mnger.shipCount         = data.shipCount;
		mnger.submarineCount    = data.submarineCount;
		mnger.artilleryCount    = data.artilleryCount;
		mnger.bombingAircraftCount = data.bombingAircraftCount;

		mnger.bombingTrucks = data.bombingTrucks;
		mnger.bombingMedicTrucks = data.bombingMedicTrucks;
		mnger.bombingMedicBuildings = data.bombingMedicBuildings;
		mnger.bombingStaticPlanes = data.bombingStaticPlanes;
		mnger.bombingDynamicPlanes = data.bombingDynamicPlanes;
		mnger.bombingTurretss = data.bombingTurretss;
		mnger.bombingBuildings = data.bombingBuildings;
		mnger.bombingTrains = data.bombingTrains;
		mnger.bombingBattleShips = data.bombingBattleShips;
		mnger.bombingAirAttackers = data.bombingAirAttackers;
	}

	void SetStrafeWeather() {
		if (mnger != null) {
			// Maps DAY_TIME to 0, MORNING to 1 and FOG to 2. The enum itself is ordered MORNING,
			// DAY_TIME, FOG, so a plain cast would give different numbers.
			switch (data.weather) {
				case LevelLayoutData.StrafeWeather.DAY_TIME : mnger.weatherIndex = 0; break;
				case LevelLayoutData.StrafeWeather.FOG      : mnger.weatherIndex = 2; break;
				case LevelLayoutData.StrafeWeather.MORNING  : mnger.weatherIndex = 1; break;
			}
		}
	}

	void Update() {
		// Runs each frame so items are handed over as they come within loadSize.
		UpdatedLoadedTiles();
	}

	void UpdatedLoadedTiles() {
		if (currentIndex >= data.itemData.Count) {
			return;
		}

		if (mnger != null) {
			// Stops at the first item still out of range, so a later item with a smaller z waits
			// behind it. Example: with loadSize 2 and blockOffset.z of -4, an item at z 5 gives 1
			// and loads, while one at z 7 gives 3 and holds back every item after it.
			while ((currentIndex < data.itemData.Count) && ((data.itemData[currentIndex].position.z + mnger.blockOffset.z) < loadSize)) {
				LevelBlockManager.GameLayoutItem newItem = new LevelBlockManager.GameLayoutItem();

				newItem.itemIdentifierResouce = this.data.itemData[currentIndex].itemIdentifierResouce;
				newItem.itemIdentifierBundle = this.data.itemData[currentIndex].itemIdentifierBundle;
				newItem.position = this.data.itemData[currentIndex].position;
				newItem.scale = this.data.itemData[currentIndex].scale;
				newItem.rotation = this.data.itemData[currentIndex].rotation;

				// Soldier nodes are converted one by one; each node's point becomes the manager
				// item's position.
				foreach (GameLayoutData.SoldierNodeItem sldNode in this.data.itemData[currentIndex].soldierNodes) {
					LevelBlockManager.SoldirePointItem item = new LevelBlockManager.SoldirePointItem();
					item.index = sldNode.index;
					item.position = sldNode.point;
					item.fireNode = sldNode.fireNode;
					newItem.soldierNodes.Add(item);
				}

				mnger.itemData.Add(newItem);

				currentIndex++;
			}
		}
		else {
			// If the manager has not been found yet, this frame only looks it up again, and
			// loading resumes on the next call.
			mnger = GetComponent<LevelBlockManager>();
		}
	}

	void GiveLevelDataToManager() {
		if ((data == null) && (mnger == null)) {
			return;
		}

		// Without train data, every step after this is skipped as well: positions, bombing
		// settings, trucks, weather flags and the primary target.
		if (data.trainData == null) {
			return;
		}

		List<GameObject> trainObjectList = new List<GameObject>();

		foreach (GameLayoutData.PrefabObjectSaveData itemData in data.trainData) {
			// Each identifier is used as a Resources path. Prefabs that fail to load are skipped,
			// so the list can be shorter than trainData.
			GameObject go = Resources.Load<GameObject>(itemData.itemIdentifierResouce);
			if (go != null) {
				trainObjectList.Add(go);
			}
		}

		mnger.SetTrainInTrainManager(trainObjectList, data.trainStartPos);
		mnger.SetStartEndPositions(data.levelStartPos, data.levelEndPos);
		mnger.bombingImageName = data.bombingTargetScreenShot;
		mnger.onOfBombingTargets = data.noOfBombingTargets;
		mnger.noOfBombs = data.noOfBombs;
		mnger.bombingSea = data.bombingSea;
		GiveTrucksToTruckManager();
		mnger.raining = data.raining;
		mnger.dusty = data.dusty;

		mnger.strafePrimaryTarget = data.strafePrimaryTarget;
	}

	void GiveTrucksToTruckManager() {
		if (data == null) {
			return;
		}

		if (data.trucks == null) {
			return;
		}

		// A new list replaces any truckData the manager held, so repeated calls do not add trucks
		// on top of old ones.
		mnger.truckData = new List<LevelBlockManager.GameLayoutItem>();

		foreach (var tData in data.trucks) {
			LevelBlockManager.GameLayoutItem _tData = new LevelBlockManager.GameLayoutItem();
			_tData.itemIdentifierResouce = tData.itemIdentifierResouce;
			_tData.itemIdentifierBundle = tData.itemIdentifierBundle;
			_tData.position = tData.position;
			_tData.scale = tData.scale;
			_tData.rotation = tData.rotation;
			mnger.truckData.Add(_tData);
		}

		// Assigns the list itself rather than a copy, so the manager and data share one list
		// object.
		mnger.truckLaneData = data.truckLanes;
	}

}

/// <summary>
/// Root object of a level XML file as read through XmlSerializer. Public fields map to elements,
/// and an element missing from the file leaves the field at the default set here.
/// </summary>
[System.Serializable]
public class GameLayoutData {

	public int noOfBombingTargets = 0;
	public bool raining = false;
	public bool dusty = false;
	public bool bombingSea = false;
	public int noOfBombs = 0;
	public LevelLayoutData.EnemyTypes strafePrimaryTarget = LevelLayoutData.EnemyTypes.NA;
	public List<GameLayoutItem> itemData = new List<GameLayoutItem>();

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

	// Bombing info
	public int bombingTrucks;
	public int bombingMedicTrucks;
	public int bombingMedicBuildings;
	public int bombingStaticPlanes;
	public int bombingDynamicPlanes;
	public int bombingTurretss;
	public int bombingBuildings;
	public int bombingTrains;
	public int bombingBattleShips;
	public int bombingAirAttackers;

	public Vector3 levelStartPos = new Vector3(0.0f, 0.0f, 0.0f);
	public Vector3 levelEndPos = new Vector3(0.0f, 0.0f, 0.0f);
	public List<PrefabObjectSaveData> trainData = new List<PrefabObjectSaveData>();
	public Vector3 trainStartPos = new Vector3(0.0f, 0.0f, 0.0f);
	public string bombingTargetScreenShot = "Screenshot.png";
	public List<GameLayoutItem> trucks = new List<GameLayoutItem>();
	public LevelLayoutData.StrafeWeather weather = LevelLayoutData.StrafeWeather.DAY_TIME;

	public List<Vector3> truckLanes = new List<Vector3>();
	public List<BombingTargetNameItem> bombingTargetNamesList = new List<BombingTargetNameItem>();

	[System.Serializable]
	public class GameLayoutItem {
		public string itemIdentifierResouce = string.Empty; 
		public string itemIdentifierBundle = string.Empty; 
		public Vector3 position = new Vector3();
		public Vector3 scale = new Vector3();
		public Quaternion rotation = new Quaternion();
		public List<SoldierNodeItem> soldierNodes = new List<SoldierNodeItem>();
	}

	/// <summary>
	/// Train pieces store only identifiers; GiveLevelDataToManager loads them from Resources using
	/// itemIdentifierResouce.
	/// </summary>
	[System.Serializable]
	public class PrefabObjectSaveData { 
		public string itemIdentifierResouce = string.Empty; 
		public string itemIdentifierBundle = string.Empty; 
	}

	[System.Serializable]
	public class SoldierNodeItem {
		public int index = 0;
		public Vector3 point = new Vector3();
		public bool fireNode = true;
	}

	[System.Serializable]
	public class BombingTargetNameItem {
		public string itemIdentifier = string.Empty; 
		public Vector3 position = new Vector3();
		public string targetName = string.Empty;
	}
}
