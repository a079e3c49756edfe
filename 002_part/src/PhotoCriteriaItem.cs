/*
 * Plain serializable record of mission location, photo ID and photo scale.
 */
using UnityEngine;

[System.Serializable]
public class PhotoCriteriaItem {

public int MissionLocation;
public int PhotoID;
public Vector2 photoScale;
}
