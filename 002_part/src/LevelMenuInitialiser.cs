/*
 * Prepares strafing score tracking for the level. On Start, if a LevelBlockManager is assigned, it
 * resets ScoreCalcStrafing and then registers that manager's count for each of fourteen enemy
 * types.
 */
using UnityEngine;

[System.Serializable]
public class LevelMenuInitialiser : MonoBehaviour {
	
	public LevelBlockManager blockManager = null;
	
	public void Start()
	{
		SetUpMenu();
	}
	
	public void SetUpMenu()
	{
		if(blockManager != null)
		{
			Debug.Log("Menu set up");
			
			// Reset runs before every SetupLevel call. With no block manager assigned, neither
			// runs and nothing is logged.
			ScoreCalcStrafing.Reset();
			ScoreCalcStrafing.SetupLevel(EnemyTypes.INFANTRY, blockManager.infantryCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.TRUCK, blockManager.truckCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.TRUCK_MEDIC, blockManager.truckMedicCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.TRUCK_ARTILLERY, blockManager.artilleryTruckCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.TRAIN, blockManager.trainCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.TRAIN_ARTILLERY, blockManager.artilleryCarrageCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.TRAIN_CARRAGE, blockManager.carrageCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.BUILDING, blockManager.buildingCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.BUILDING_MEDIC, blockManager.buildingMedickCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.FODDER, blockManager.fodderCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.SHIP, blockManager.shipCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.SUBMARINE, blockManager.submarineCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.ARTILLERY, blockManager.artilleryCount);
			ScoreCalcStrafing.SetupLevel(EnemyTypes.BOMBING_AIRCRAFT, blockManager.bombingAircraftCount);
		}

	}
}
