/*
 * Holds references for a mission briefing page: text meshes, photo textures and targets, and photo
 * criteria, with no behaviour.
 */
using UnityEngine;


[System.Serializable]
public class TextConstrict : MonoBehaviour 
{

public TextMesh MissionBrief;
public TextMesh MissionNames;
public TextMesh MissionDate;

public Texture2D[] Photos;

public Transform PhotoObj;

public TextMesh Page2Obj;

public Transform PhotoTargL;
public Transform PhotoTargP;

public PhotoCriteriaItem[] PhotoCriteria;
}
