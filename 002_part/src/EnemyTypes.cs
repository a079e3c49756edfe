/*
 * Fifteen serializable enemy categories; implicit values run from NA at 0 to BOMBING_AIRCRAFT at
 * 14.
 */
using System;

[System.Serializable]
public enum EnemyTypes{
	
    NA,//0
    INFANTRY,//1
    TRUCK,//2
    TRUCK_MEDIC,//3
    TRUCK_ARTILLERY,//4
    TRAIN,//5
    TRAIN_ARTILLERY,//6
    TRAIN_CARRAGE,//7
    BUILDING,//8
    BUILDING_MEDIC,
    FODDER,
    SHIP,
    SUBMARINE,
    ARTILLERY,
    BOMBING_AIRCRAFT
    }
