/*
 * Serializable layout of one level: weather, strafing and bombing targets, start and end points,
 * placed objects with their soldier nodes, train pieces, vehicle lanes and named bombing targets.
 * GameLayoutData reuses its EnemyTypes and StrafeWeather enums. Every list field starts as an
 * empty list rather than null, so a default-built instance can be filled without further setup.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelLayoutData {

	public enum StrafeWeather {
		MORNING,
		DAY_TIME,
		FOG,
	}

	/// <summary>
	/// The explicit values fix the number behind each name, so reordering the members does not
	/// change what an integer cast produces.
	/// </summary>
	public enum EnemyTypes {
		NA = 0,
		INFANTRY = 1,
		TRUCK = 2,
		TRUCK_MEDIC = 3,
		TRUCK_ARTILLERY = 4,
		TRAIN = 5,
		TRAIN_ARTILLERY = 6,
		TRAIN_CARRAGE = 7,
		BUILDING = 8,
		BUILDING_MEDIC = 9,
		FODDER = 10,
		SHIP = 11,
		SUBMARINE = 12,
		ARTILLERY = 13,
		BOMBING_AIRCRAFT = 14,
	}

	public enum PrimaryBombingDescriptions {
		COMMAND_POST = 0,
		AERODROME = 1,
		TRAIN = 2,
		BRIDGE = 3,
		TRAIN_STATION = 4,
		U_BOATS = 5,
		MUNITIONS_DUMP = 6,
		U_BOAT_FACTORY = 7,
		ENGINE_FACTORY = 8,
		RUBBER_FACTORY = 9,
		MUNITIONS_FACTORY = 10,
		TOWN_SQUARE = 11,
		GASOLINE_FACTORY = 12,
		ZEPPELIN_FACTORY = 13,
		SHIPYARD = 14,
	}

	public enum SecondaryBombingDescriptions {
		NONE,
		PLANES,
		TRUCKS,
		TRAIN,
		BATTLESHIP,
	}

	public enum BombingTargetNames {
		NA = 0,
	}

	public bool raining = false;
	public bool dusty = false;
	public bool sea = false;
	public int noOfBombs = 0;
	public EnemyTypes primaryTarget = EnemyTypes.NA;
	public List<EnemyTypes> secondaryTargets = new List<EnemyTypes>();
	public PrimaryBombingDescriptions primeBombingTarget = PrimaryBombingDescriptions.COMMAND_POST;
	public List<SecondaryBombingDescriptions> secondBombingTarget = new List<SecondaryBombingDescriptions>();

	public Vector3 startPoint = new Vector3();
	public Vector3 endPoint = new Vector3();
	public List<ObjectData> data = new List<ObjectData>();

	public List<string> trainObjects = new List<string>();
	public Vector3 trainStartPos = new Vector3();

	public List<Vector3> vehicleLaneLocations = new List<Vector3>();
	public string screenShotName = string.Empty;
	public StrafeWeather strafeWeather = StrafeWeather.DAY_TIME;

	public string levelInfoFileName = "StrafingInfo1";
	public List<BombingTargetNameItem> bombingTargetNamesList = new List<BombingTargetNameItem>();
	public string tacticalImageFileName = string.Empty;

	/// <summary>
	/// One placed object. Its rotation defaults to an all-zero quaternion, which is not the
	/// identity rotation, so it is not a usable rotation until it is set.
	/// </summary>
	[System.Serializable]
	public class ObjectData {
		public bool snapToGrid;
		public SnapToGridObject.ScaleDirection scaleDirection = SnapToGridObject.ScaleDirection.Z;
		public Vector3 snapObjectScale = new Vector3(4.0f, 4.0f, 4.0f);
		public string itemIdentifier = string.Empty; 
		public Vector3 position = new Vector3();
		public Vector3 scale = new Vector3();
		public Quaternion rotation = new Quaternion();
		public Vector3 targetSize = new Vector3();
		public List<SoldierNodeItem> soldierNodes = new List<SoldierNodeItem>();
	}

	[System.Serializable]
	public class BombingTargetNameItem {
		public string itemIdentifier = string.Empty; 
		public Vector3 position = new Vector3();
		public string targetName = string.Empty;
	}

	/// <summary>
	/// A numbered point on an object's soldier path. It counts as a firing node unless fireNode is
	/// cleared.
	/// </summary>
	[System.Serializable]
	public class SoldierNodeItem {
		public int index = 0;
		public Vector3 point = new Vector3();
		public bool fireNode = true;
	}
}
